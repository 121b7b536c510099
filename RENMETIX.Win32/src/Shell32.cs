/*
 * Declares shell change-notification types. These are a sequential two-pointer struct, a window
 * message number, and event bit masks a caller combines to choose which changes to hear about.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace RENMETIX.Win32
{
	[StructLayout (LayoutKind.Sequential)]
	public struct SHNOTIFYSTRUCT
	{
		/// <summary>
		/// With sequential layout and two IntPtr fields, the struct's size is twice the pointer
		/// width.
		/// </summary>
		public IntPtr	dwItem1;
		public IntPtr	dwItem2;
	}
	public enum ShellMessages : int
	{
		/// <summary>
		/// 0x0401 is WM_USER (0x0400) plus 1.
		/// </summary>
		WM_SHNOTIFY = 0x0401
	}
	[Flags()]
	[CLSCompliant(false)]
	public enum SHChangeNotifyEvents : uint
	{
		/// <summary>
		/// This sets every bit except 0x80000000, so SHCNE_INTERRUPT is left out.
		/// </summary>
		SHCNE_ALLEVENTS = 0x7FFFFFFF,
		SHCNE_ATTRIBUTES = 0x00000800,
		SHCNE_CREATE = 0x00000002,
		SHCNE_DELETE = 0x00000004,
		SHCNE_DRIVEADD = 0x00000100,
		SHCNE_DRIVEADDGUI = 0x00010000,
		SHCNE_DRIVEREMOVED = 0x00000080,
		SHCNE_MEDIAINSERTED = 0x00000020,
		SHCNE_MEDIAREMOVED = 0x00000040,
		SHCNE_MKDIR = 0x00000008,
		SHCNE_NETSHARE = 0x00000200,
		SHCNE_NETUNSHARE = 0x00000400,
		SHCNE_RENAMEFOLDER = 0x00020000,
		SHCNE_RENAMEITEM = 0x00000001,
		SHCNE_RMDIR = 0x00000010,
		SHCNE_SERVERDISCONNECT = 0x00004000,
		SHCNE_UPDATEDIR = 0x00001000,
		SHCNE_UPDATEIMAGE = 0x00008000,
		SHCNE_UPDATEITEM = 0x00002000,
		SHCNE_INTERRUPT = 0x80000000,
		SHCNE_FREESPACE = 0x00040000,
		SHCNE_EXTENDED_EVENT = 0x04000000,
		SHCNE_ASSOCCHANGED = 0x08000000,
		/// <summary>
		/// This is the union of RENAMEITEM, CREATE, DELETE, MKDIR, RMDIR, ATTRIBUTES, UPDATEDIR,
		/// UPDATEITEM and RENAMEFOLDER: 0x1F + 0x3800 + 0x20000.
		/// </summary>
		SHCNE_DISKEVENTS = 0x0002381F,
		/// <summary>
		/// This is the union of MEDIAINSERTED, MEDIAREMOVED, DRIVEREMOVED, DRIVEADD, UPDATEIMAGE,
		/// DRIVEADDGUI, FREESPACE, EXTENDED_EVENT and ASSOCCHANGED.
		/// </summary>
		SHCNE_GLOBALEVENTS = 0x0C0581E0,
	}
	
}
