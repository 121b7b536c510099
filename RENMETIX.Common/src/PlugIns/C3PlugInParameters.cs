/*
 * Carries a plug-in's execute flag and tag; the tag is copied from the parent when this object is
 * built, so reassigning the parent's tag later does not change this one.
 */
using System.Windows.Forms;

using RENMETIX.Common.PlugIns;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// Summary description for C3PlugInParameters.
	/// 
	/// </summary>			
	public class C3PlugInParameters
	{
		private bool _pluginexecute;
		private object _plugintag;
		
		public object PlugInTag
		{
			get{return _plugintag;}
			set{_plugintag = value;}
		}

		public bool PlugInExecute
		{
			get{return _pluginexecute;}
			set{_pluginexecute=value;}
		}

		public C3PlugInParameters(IC3PlugIn parent, bool ExecuteImmediate)
		{
			_pluginexecute = ExecuteImmediate;
			// A null parent leaves the tag null.
			if (parent != null)
				_plugintag = parent.PlugInTag;
		}
	}
}
