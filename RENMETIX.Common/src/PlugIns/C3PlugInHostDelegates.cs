using System;
using System.Windows.Forms;

namespace RENMETIX.Common.PlugIns
{
    /// <summary>
    /// Delegate for Property change events on host plugins
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void C3PlugInPropertyChangedEventHandler(object sender, C3PlugInPropertyChangedEventArgs e);

    /// <summary>
    /// Delegate for Property request events from host plugins
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate object C3PlugInPropertyRequestedEventHandler(object sender, C3PlugInPropertyRequestedEventArgs e);

    /// <summary>
    /// Delegate for plugin instance's UI view control requests
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void C3PlugInUIEventHandler(object sender, C3PlugInUIEventArgs e);
}
