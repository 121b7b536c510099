/*
 * Event data carrying a plug-in instance and a property name, both read-only after construction.
 */
using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Summary description for C3PlugInPropertyRequestedEventArgs.
	/// </summary>
	public class C3PlugInPropertyRequestedEventArgs : System.EventArgs
	{
		private IC3PlugIn _plugininstance;
		private string _name;

		public C3PlugInPropertyRequestedEventArgs(IC3PlugIn plugininstance, string Name)
		{ // constructor...
			// A null name is stored as an empty string. The instance is stored as given.
			if(Name == null) { Name = string.Empty; }

			_plugininstance =plugininstance;
			_name=Name;
		} //constructor...

		public IC3PlugIn PlugInInstance 
		{ 
			get{ return this._plugininstance; } 
		}

		public string Name
		{ // Name...
			get{ return this._name; }
		} // Name...
	}
}
