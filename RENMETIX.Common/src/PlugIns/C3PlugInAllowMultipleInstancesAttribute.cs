using System;
using System.Security;

namespace RENMETIX.Common.PlugIns {  
//<summary>
//Specifies whether multiple instances of a plugin may run.
//</summary>
//<param name="AllowMultipleInstances">Indicates if multiple instances of a plugin are allowed to run.</param>

  [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
  public class C3PlugInAllowMultipleInstancesAttribute : Attribute {    

    /// <summary>
    /// Whether more than one instance of the plugin may run at the same time.
    /// </summary>
    private bool _allowmultipleinstances;

//<returns>Indicates if multiple instances of a plugin are allowed to run.</returns>
    public bool AllowMultipleInstances {
//<returns>Indicates if multiple instances of a plugin are allowed to run.</returns>
      get { return _allowmultipleinstances; }
    }

    public C3PlugInAllowMultipleInstancesAttribute(bool AllowMultipleInstances) {  
      _allowmultipleinstances = AllowMultipleInstances;
    }
  }
}
