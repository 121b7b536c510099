using System.Windows.Forms;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Base of plug-ins that are themselves controls: a derived class implements IC3PlugIn, and
	/// its thread tasks raise their events on this control's thread.
	/// </summary>
	public abstract class C3PlugInControl : UserControl
	{
	}
}
