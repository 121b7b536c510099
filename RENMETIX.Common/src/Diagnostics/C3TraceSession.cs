/*
 * Holds a session's name, on/off switch and minimum level, and sends every public log call through
 * IsOn and then Write, which prefixes the session name and the entry's level. CreateSession copies
 * a parent's settings once, so later changes to the parent do not reach sessions already made.
 * EnterMethod and LeaveMethod walk the call stack to name the method that called them.
 */
namespace RENMETIX.Diagnostics
{
	using System;
	using System.Collections;
	using System.Diagnostics;
	using System.IO;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Text;
	using RENMETIX.Diagnostics.SmartInspect;

	/// <summary>
	/// A named trace session. An active session writes one line per call through
	/// System.Diagnostics.Trace: session name, level, then the method or text and value.
	/// Entries below the session's level, and every entry of an inactive session, are not written.
	/// </summary>
	public class C3TraceSession
	{
		#region Properties

		private string _name;
		private bool _active = true;
		/// <summary>
		/// With Debug as the starting level, Optional entries are not written until Level is
		/// lowered.
		/// </summary>
		private Level _level = Level.Debug;

		public string Name
		{
			get { return _name; }
		}

		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}

		public Level Level
		{
			get { return _level; }
			set { _level = value; }
		}

		#endregion Properties

		#region Constructors

		public C3TraceSession(string Name)
		{
			_name = Name;
		}

		internal C3TraceSession(string Name, bool Active)
		{
			_name = Name;
			_active = Active;
		}

		/// <summary>Creates a session that takes the level and activity of the given parent.</summary>
		public static C3TraceSession CreateSession(C3TraceSession Parent, string Name)
		{
			C3TraceSession session = new C3TraceSession(Name);
			if (Parent != null)
			{
				// These are copied values, not a link: C3Trace.Trace takes Si's settings when it
				// is created and keeps them if Si is changed afterwards.
				session._active = Parent._active;
				session._level = Parent._level;
			}
			return session;
		}

		#endregion Constructors

		#region Writing

		public bool IsOn(Level level)
		{
			// Compares by enum order: with Level set to Verbose, a Debug entry is dropped and a
			// Warning entry is written.
			return _active && level >= _level;
		}

		private void Write(Level level, string text)
		{
			if (IsOn(level))
				System.Diagnostics.Trace.WriteLine("[" + _name + "] " + level.ToString() + ": " + text);
		}

		internal static string MethodName(StackFrame frame)
		{
			MethodBase method = frame.GetMethod();
			if (method == null) return string.Empty;
			// Gives Type.Method, only the method name when there is no declaring type, and an
			// empty string when the frame has no method.
			return (method.DeclaringType == null ? string.Empty : method.DeclaringType.Name + ".") + method.Name;
		}

		#endregion Writing

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnterMethod()
		{
			EnterMethod(Level.Debug);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EnterMethod(Level level)
		{
			WriteCaller(level, "Enter ");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LeaveMethod()
		{
			LeaveMethod(Level.Debug);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LeaveMethod(Level level)
		{
			WriteCaller(level, "Leave ");
		}

		/// <summary>Writes the text and the name of the first method on the stack outside this class.</summary>
		private void WriteCaller(Level level, string text)
		{
			if (!IsOn(level)) return;
			StackTrace stack = new StackTrace(1, false);
			// Starting at 1 leaves out this method's own frame, and the loop skips frames without
			// a method and the overloads of this class, stopping at the last frame so GetFrame
			// never runs past the end; for Foo calling EnterMethod(), the frames are
			// EnterMethod(Level), EnterMethod(), Foo, so i ends at 2.
			int i = 0;
			while (i < stack.FrameCount - 1 && (stack.GetFrame(i).GetMethod() == null || stack.GetFrame(i).GetMethod().DeclaringType == typeof(C3TraceSession))) i++;
			Write(level, text + MethodName(stack.GetFrame(i)));
		}

		#endregion Methods

		#region Messages

		public void LogDebug(string text) { Write(Level.Debug, text); }
		public void LogVerbose(string text) { Write(Level.Verbose, text); }
		public void LogMessage(string text) { Write(Level.Message, text); }
		public void LogWarning(string text) { Write(Level.Warning, text); }

		public void LogSeparator(Level level)
		{
			Write(level, new string('-', 40));
		}

		public void LogException(Exception e)
		{
			LogException(null, e);
		}

		public void LogException(string text, Exception e)
		{
			// Error is the highest level, so an active session writes every exception; text "Load"
			// with an IOException gives "Load: System.IO.IOException: " followed by the
			// exception's message.
			Write(Level.Error, (text == null ? string.Empty : text + ": ") + (e == null ? "(null)" : e.GetType().FullName + ": " + e.Message));
		}

		#endregion Messages

		#region Values

		public void LogValue(string name, object value)
		{
			LogValue(Level.Debug, name, value);
		}

		public void LogValue(Level level, string name, object value)
		{
			// Checking IsOn first keeps value.ToString from running when the entry would be
			// dropped.
			if (IsOn(level)) Write(level, name + " = " + (value == null ? "(null)" : value.ToString()));
		}

		public void LogObject(string title, object value)
		{
			LogValue(Level.Debug, title, value);
		}

		public void LogObject(Level level, string title, object value)
		{
			LogValue(level, title, value);
		}

		public void LogCollection(Level level, string title, IEnumerable collection)
		{
			if (!IsOn(level)) return;
			StringBuilder text = new StringBuilder();
			if (collection != null)
				foreach (object item in collection)
					text.Append(text.Length == 0 ? string.Empty : ", ").Append(item);
			// Items are joined with ", ", so a list of 1 and 2 gives "title = [1, 2]", and a null
			// collection gives empty brackets.
			Write(level, title + " = [" + text + "]");
		}

		public void LogDictionary(Level level, string title, IDictionary dictionary)
		{
			if (!IsOn(level)) return;
			StringBuilder text = new StringBuilder();
			if (dictionary != null)
				foreach (DictionaryEntry entry in dictionary)
					text.Append(text.Length == 0 ? string.Empty : ", ").Append(entry.Key).Append('=').Append(entry.Value);
			// Pairs come in the dictionary's own enumeration order, for example "title = {a=1,
			// b=2}".
			Write(level, title + " = {" + text + "}");
		}

		public void LogBinary(Level level, string title, byte[] value)
		{
			// BitConverter writes hyphen-separated hex pairs, so bytes 1 and 255 give "01-FF".
			if (IsOn(level)) Write(level, title + " = " + (value == null ? "(null)" : BitConverter.ToString(value)));
		}

		/// <summary>Writes the stream's bytes from its start, then puts its position back.</summary>
		public void LogStream(Level level, string title, Stream value)
		{
			// Length, Position and the rewind need a seekable stream, so any other stream writes
			// nothing.
			if (!IsOn(level) || value == null || !value.CanSeek) return;
			long position = value.Position;
			byte[] bytes = new byte[value.Length];
			value.Position = 0;
			value.Read(bytes, 0, bytes.Length);
			// Putting the position back lets the caller go on reading or writing where it was
			// before the log call.
			value.Position = position;
			LogBinary(level, title, bytes);
		}

		#endregion Values
	}
}
