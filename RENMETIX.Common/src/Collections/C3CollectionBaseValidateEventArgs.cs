/*
 * Carries the one object given to a collection validation event; the constructor sets it once and
 * Value exposes it read-only.
 */
using System;

namespace RENMETIX.Common.Collections
{
    public class C3CollectionBaseValidateEventArgs : EventArgs
    {
        private object value;

        /// <summary>
        /// Gets the object value being validated
        /// </summary>
        public object Value
        {
            get { return value; }
        }

        public C3CollectionBaseValidateEventArgs(object value)
        {
            this.value = value;
        }
    }

}
