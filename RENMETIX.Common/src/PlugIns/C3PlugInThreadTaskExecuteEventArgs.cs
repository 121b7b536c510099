/*
 * Event data carrying a plug-in instance, a plug-in type to execute and its parameters. The
 * constructor stores all three as given, null included, and the properties only read them back.
 */
using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Summary description for C3PlugInThreadTaskExecuteEventArgs.
	/// </summary>
	public class C3PlugInThreadTaskExecuteEventArgs : System.EventArgs
	{
		IC3PlugIn _plugininstance;
		Type _plugintypetoexecute;
		C3PlugInParameters _parameters;

		public C3PlugInThreadTaskExecuteEventArgs(IC3PlugIn plugininstance, Type plugintypetoexecute, C3PlugInParameters parameters)
		{ // constructor...
			this._plugininstance = plugininstance;
			this._plugintypetoexecute = plugintypetoexecute;
			this._parameters = parameters;
		}

		public IC3PlugIn PlugInInstance 
		{ get{ return _plugininstance; } }
	
		public Type PlugInTypeToExecute 
		{ get{ return _plugintypetoexecute; } }
	
		public C3PlugInParameters Parameters
		{ get{ return _parameters; } }
	}
}
