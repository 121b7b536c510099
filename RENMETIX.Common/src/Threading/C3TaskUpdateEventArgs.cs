/*
 * Event data holding a status text.
 */
using System;

namespace RENMETIX.Common.Threading
{
	/// <summary>
	/// Summary description for C3TaskUpdateEventArgs.
	/// </summary>
	public class C3TaskUpdateEventArgs : System.EventArgs
	{
		private string statustext;

		public string StatusText 
		{ get{ return this.statustext; } }


		public C3TaskUpdateEventArgs(string StatusText)
		{ 
			// A null text becomes empty, so StatusText never returns null.
			if(StatusText == null) { StatusText = string.Empty; }
			this.statustext = StatusText;
		}
	}
}
