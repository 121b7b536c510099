using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RENMETIX.Win32
{
	/// <summary>
	/// Passed as null to take the default security of a new kernel object.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class SECURITY_ATTRIBUTES
	{
		public Int32	nLength;
		public IntPtr	lpSecurityDescriptor;
		public Int32	bInheritHandle;
	}

	/// <summary>
	/// kernel32 calls of the semaphore and thread classes.
	/// </summary>
	public sealed class NativeMethods
	{
		public const UInt32 WAIT_OBJECT_0	= 0x00000000;
		public const UInt32 WAIT_ABANDONED	= 0x00000080;
		public const UInt32 WAIT_TIMEOUT	= 0x00000102;
		public const UInt32 INFINITE		= 0xFFFFFFFF;

		private NativeMethods() {}

		[DllImport("kernel32.dll", EntryPoint="CreateSemaphoreA", CharSet=CharSet.Ansi, SetLastError=true)]
		public static extern UInt32 CreateSemaphore(SECURITY_ATTRIBUTES lpSemaphoreAttributes, Int32 lInitialCount, Int32 lMaximumCount, string lpName);

		[DllImport("kernel32.dll", SetLastError=true)]
		public static extern UInt32 WaitForSingleObject(UInt32 hHandle, UInt32 dwMilliseconds);

		[DllImport("kernel32.dll", SetLastError=true)]
		public static extern bool ReleaseSemaphore(UInt32 hSemaphore, Int32 lReleaseCount, out Int32 lpPreviousCount);

		[DllImport("kernel32.dll", SetLastError=true)]
		public static extern bool CloseHandle(UInt32 hObject);

		[DllImport("kernel32.dll")]
		public static extern UInt32 GetCurrentThreadId();

		[DllImport("kernel32.dll", SetLastError=true)]
		public static extern bool TerminateThread(UInt32 hThread, UInt32 dwExitCode);

		/// <summary>Error code of the last call above that failed.</summary>
		public static int GetLastError()
		{
			return Marshal.GetLastWin32Error();
		}

		/// <summary>The system's text for an error code.</summary>
		public static string GetLastErrorDescriptionSYSTEM(int errorCode)
		{
			return new Win32Exception(errorCode).Message;
		}
	}
}
