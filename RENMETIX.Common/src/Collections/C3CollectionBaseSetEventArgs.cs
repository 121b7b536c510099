using System;

namespace RENMETIX.Common.Collections
{
      /// <summary>
      /// Provides data for the CollectionBase.OnSet and CollectionBase.OnSetComplete methods.
      /// </summary>
      public class C3CollectionBaseSetEventArgs : EventArgs
      {
            private int index;
            private object oldvalue;
            private object newvalue;

            /// <summary>
            /// Executed when OnSet or OnSetComplete method is called.
            /// </summary>
            public int Index
            {
                  get { return index; }
            }

            /// <summary>
            /// Executed when OnSet or OnSetComplete method is called.
            /// </summary>
            public object OldValue
            {
                  get { return oldvalue; }
            }

            /// <summary>
            /// Executed when OnSet or OnSetComplete method is called.
            /// </summary>
            public object NewValue
            {
                  get { return newvalue; }
            }

            /// <summary>
            /// Constructor
            /// </summary>
            public C3CollectionBaseSetEventArgs(int index, object oldValue, object newValue)
            {
                  // The values are fixed at construction. During SetStart the list still holds
                  // OldValue at Index; during SetComplete it already holds NewValue.
                  this.index = index;
                  this.oldvalue = oldValue;
                  this.newvalue = newValue;
            }
      }
}
