using System;
using RENMETIX.Common.Threading;
using RENMETIX.Diagnostics;

namespace RENMETIX.Common.PlugIns
{
    /// <summary>
    /// Delegate for plugin events
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void C3PlugInEventHandler(object sender, C3PlugInEventArgs e);

    /// <summary>
    /// Delegate event handler for when the plug-in task scheduler issues a Start task notification
    /// </summary>
    /// <param name="sender">Thread scheduler</param>
    /// <param name="e"></param>
    public delegate void C3PlugInThreadTaskExecuteEventHandler(object sender, C3PlugInThreadTaskExecuteEventArgs e);
}
