using System;

namespace RENMETIX.Common.Collections {
  /// <summary>
  /// Carries the index, the item and the stage of a change to a collection.
  /// </summary>
  public class C3CollectionBaseChangedEventArgs : EventArgs {

    private int index;
    private object value;
    private EventTypes eventtype;

//<returns>Index of item were event applies</returns>
    public int Index {
//<returns>Index of item were event applies</returns>
      get { return index; }
    }

//<returns>Reference to value of this event</returns>
    public object Value {
//<returns>Reference to value of this event</returns>
      get { return value; }
    }

//<returns>Type of ArrayList Event</returns>
    public EventTypes EventType {
//<returns>Type of ArrayList Event</returns>
      get { return eventtype; }
    }

//<param name="index">Index of altered item</param>
//<param name="value">Reference to item have been altered</param>
//<param name="eventtype">Type of event</param>
//<summary>
//Constructor
//</summary>
    public C3CollectionBaseChangedEventArgs(int index, object value, EventTypes eventtype) {
      this.index = index;
      this.value = value;
      this.eventtype = eventtype;
    }

//<summary>
//For Debugging purpose.
//</summary>
//<returns>String of internal data</returns>
    public override string ToString() {
      // Leaves out index and value, so two events of the same type look alike here.
      return "Collection Changed - Event=" + eventtype.ToString();
    }

    /// <summary>
    /// Start and Complete pairs mark both sides of one change; Validate and Sorted stand alone.
    /// </summary>
    public enum EventTypes {
//<summary>
//ClearComplete
//</summary>
      ClearComplete   = 0,

//<summary>
//ClearStart
//</summary>
      ClearStart      = 1,

//<summary>
//InsertComplete
//</summary>
      InsertComplete  = 2,

//<summary>
//InsertStart
//</summary>
      InsertStart     = 3,

//<summary>
//RemoveComplete
//</summary>
      RemoveComplete  = 4,

//<summary>
//RemoveStart
//</summary>
      RemoveStart     = 5,

//<summary>
//SetComplete
//</summary>
      SetComplete     = 6,

//<summary>
//SetStart
//</summary>
      SetStart        = 7,

//<summary>
//Validate
//</summary>
      Validate        = 8,

//<summary>
//Sorted
//</summary>
      Sorted          = 9,
    }
  }
}
