using System;

namespace RENMETIX.Common.Collections
{
    /// <summary>
    /// Enum for user selected sort orders
    /// </summary>
    public enum SortOrders
    {
        /// <summary>
        /// None is zero, so an unassigned SortOrders field defaults to None.
        /// </summary>
        None = 0,
        Ascending,
        Descending,
    }
}
