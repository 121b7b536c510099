/*
 * Describes a collection that can sort by a named property in a chosen order, using either its
 * stored settings or arguments passed to Sort.
 */
using System;

namespace RENMETIX.Common.Collections
{
    /// <summary>
    /// Interface for simple sorted collections
    /// </summary>
    public interface ISortable
    {
        string SortColumn
        {
            get;
            set;
        }

        SortOrders SortOrder
        {
            get;
            set;
        }

        Type SortObjectType
        {
            get;
            set;
        }

        void Sort();

        void Sort(string PropertyName, SortOrders Order);
    }
}
