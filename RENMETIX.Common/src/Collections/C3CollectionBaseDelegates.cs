using System;

namespace RENMETIX.Common.Collections
{
    /// <summary>
    /// Delegate for collection change notifications
    /// </summary>
    public delegate void C3CollectionBaseChangedEventHandler(object sender, C3CollectionBaseChangedEventArgs e);

    /// <summary>
    /// Delegate for collection item set notifications
    /// </summary>
    public delegate void C3CollectionBaseSetEventHandler(object sender, C3CollectionBaseSetEventArgs e);

    /// <summary>
    /// Delegate for collection item validation notifications
    /// </summary>
    public delegate void C3CollectionBaseValidateEventHandler(object sender, C3CollectionBaseValidateEventArgs e);
}
