/*
 * Numbers the two parts of a progress bar: background 0, foreground 1.
 */
using System.Windows.Forms;

namespace RENMETIX.Win32.Design {
	public enum ProgressBarParts : int
	{
		Background=0,
		Foreground=1,
	}
}
