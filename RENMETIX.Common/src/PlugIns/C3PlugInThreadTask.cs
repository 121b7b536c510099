/*
 * Binds a thread task to its plug-in: it copies the plug-in's tag, picks the control that receives
 * the task's events, and registers itself on the plug-in.
 */
using RENMETIX.Common.Threading;

namespace RENMETIX.Common.PlugIns
{
	public abstract class C3PlugInThreadTask : C3TaskBase
	{
		private object _plugintag;
		
        public object PlugInTag 
		{
		    get { return _plugintag; }
			set { _plugintag = value; }
		}

        public C3PlugInThreadTask(IC3PlugIn parent) 
		{
			if (parent != null)
			{
				_plugintag = parent.PlugInTag;
				// A plug-in that is itself a control gets the events; otherwise its host parent
				// does.
				if (parent is C3PlugInControl)
				{
					this.SetUIControl((C3PlugInControl)parent);
				}
				else
				{
					this.SetUIControl(parent.PlugInHostParent);
				}
				parent.PlugInThreadTask = this;
			}
		}
	}
}
