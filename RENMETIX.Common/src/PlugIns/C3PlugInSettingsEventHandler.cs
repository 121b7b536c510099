using System;

namespace RENMETIX.Common.PlugIns
{
    /// <summary>
    /// Delegate to request loading and applying user settings 
    /// for the plugin settings routine
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void C3PlugInSettingsEventHandler(object sender, C3PlugInSettingsEventArgs e); 
}
