using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// Represents the method that will handle the status change event raised by
	/// an IC3PlugIn implementation.
	/// 
	/// </summary>
	/// <param name="sender">The object which raised the event.</param>
	/// <param name="e">An C3PlugInStatusChangedEventArgs that contains the event
	/// data.</param>
	public delegate void C3PlugInStatusChangedEventHandler(Object sender, C3PlugInStatusChangedEventArgs e);
}
