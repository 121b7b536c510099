using System;

namespace RENMETIX.Common.Threading
{
    /// <summary>
    /// Delegate for threaded events
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void C3TaskUpdateEventHandler(object sender, C3TaskUpdateEventArgs e);
}
