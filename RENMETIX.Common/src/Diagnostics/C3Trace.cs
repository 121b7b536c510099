namespace RENMETIX.Diagnostics
{
	using System.Diagnostics;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// The application's trace sessions: the root session that new sessions take their settings
	/// from, the default session, and a session that never writes.
	/// </summary>
	public static class C3Trace
	{
		#region Sessions

		/// <summary>Root session; sessions made with CreateSession take its level and activity.</summary>
		public static readonly C3TraceSession Si = new C3TraceSession("Main");

		/// <summary>Default session of the library.</summary>
		public static readonly C3TraceSession Trace = C3TraceSession.CreateSession(Si, "Trace");

		/// <summary>Session that writes nothing.</summary>
		public static readonly C3TraceSession NoTrace = new C3TraceSession("NoTrace", false);

		#endregion Sessions

		#region CurrentMethodNameClass

		/// <summary>Name of the calling method as Class.Method.</summary>
		public static string CurrentMethodNameClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return C3TraceSession.MethodName(new StackFrame(1, false)); }
		}

		#endregion CurrentMethodNameClass
	}
}
