using System;
using System.Collections;

namespace RENMETIX.Common.Collections
{
    /// <summary>
    /// Extends IComparer, so an instance can be passed to any non-generic sort. Compare receives
    /// only the two objects, so the type, column and order come from these properties.
    /// </summary>
    public interface IGenericComparer : IComparer
    {
        /// <summary>
        /// The type of objects being sorted
        /// This is set by the calling process
        /// because this interface doesn't know what the underlying type will be
        /// </summary>
        Type SortObjectType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the column property name to sort on.
        /// </summary>
        string SortColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sort order
        /// </summary>
        SortOrders SortOrder
        {
            get;
            set;
        }


    }
}
