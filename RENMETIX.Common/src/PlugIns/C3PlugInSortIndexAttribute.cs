using System;
using System.Security;

namespace RENMETIX.Common.PlugIns {  
//<summary>
//Specifies the sort index of a plugin.
//</summary>
//<param name="SortIndex">The int32 number by which the menu tree is sorted.</param>

  [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
  public class C3PlugInSortIndexAttribute : Attribute {    

    /// <summary>
    /// Number by which the plugin menu tree is sorted.
    /// </summary>
    private int _sortindex;

//<returns>The int32 number by which the menu tree is sorted.</returns>
    public int SortIndex {
//<returns>The int32 number by which the menu tree is sorted.</returns>
      get { return _sortindex; }
    }

    public C3PlugInSortIndexAttribute(int SortIndex) {  
      _sortindex = SortIndex;
    }
  }
}
