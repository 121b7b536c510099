/*
 * Event data naming a plug-in instance, a property name and its value. All three are fixed at
 * construction and exposed read-only.
 */
using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Summary description for C3PlugInPropertyChangedEventArgs.
	/// </summary>
	public class C3PlugInPropertyChangedEventArgs : System.EventArgs
	{
		private IC3PlugIn _plugininstance;
		private string _name;
		private string _value;

		public C3PlugInPropertyChangedEventArgs(IC3PlugIn plugininstance, string Name, string Value)
		{ // constructor...
			// Null name and value are stored as empty strings, so handlers never see null in them.
			// The instance is stored as given, null included.
			if(Name == null) { Name = string.Empty; }
			if(Value == null) { Value = string.Empty; }

			this._plugininstance =plugininstance;
			this._name=Name;
			this._value=Value;
		} //constructor...

		public IC3PlugIn PlugInInstance 
		{ get{ return this._plugininstance; } }

		public string Name
		{ // Name...
			get{ return this._name; }
		} // Name...

		public string Value
		{ // Value...
			get{ return this._value; }
		} // Value...
	}
}
