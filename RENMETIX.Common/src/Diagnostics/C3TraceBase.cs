namespace RENMETIX.Diagnostics
{
	/// <summary>
	/// Base of the classes that trace through a session handed to their constructor.
	/// </summary>
	public abstract class C3TraceBase
	{
		private C3TraceSession _trace;

		protected C3TraceBase(C3TraceSession TraceSession)
		{
			_trace = (TraceSession == null ? C3Trace.NoTrace : TraceSession);
		}

		/// <summary>Trace session of this object.</summary>
		public C3TraceSession Trace
		{
			get { return _trace; }
		}

		/// <summary>Same session as Trace, for the log calls.</summary>
		protected C3TraceSession Log
		{
			get { return _trace; }
		}
	}
}
