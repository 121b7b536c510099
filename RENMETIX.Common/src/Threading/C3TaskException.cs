using System;
using System.Resources;

namespace RENMETIX.Common.Threading {

	/// <summary>
	/// Adds no members of its own; each constructor passes its arguments unchanged to the matching
	/// C3Exception constructor.
	/// </summary>
	public class C3TaskException : C3Exception {
		/// <summary>
		/// Takes a resource id with three parameter strings instead of a message.
		/// </summary>
		public C3TaskException(object ResourceId, string Parm1, string Parm2, string Parm3) : base(ResourceId, Parm1, Parm2, Parm3) {}
		public C3TaskException(string Message) : base(Message) {}
		public C3TaskException(string Message, Exception InnerException) : base(Message, InnerException) {}
	}
}
