/*
 * Declares structures and access-right flags for configuring services and token privileges. The
 * structs hold a service description and failure settings. The enums name bit masks that callers
 * combine with |.
 */
using System;

namespace RENMETIX.Win32 {
	public struct SERVICE_DESCRIPTION
	{
		public string lpDescription;
	}
	
	public struct SERVICE_FAILURE_ACTIONS
	{
		public Int32	dwResetPeriod;
		public string	lpRebootMsg;
		public string	lpCommand;
		public Int32	cActions;
		public Int32	lpsaActions;
	}

	[Flags()]
	public enum SERVICE_CONTROL_MANAGER_ACCESS_RIGHTS : int
	{
		/// <summary>
		/// Its low six bits, 0x3F, are exactly the union of the six rights listed below. Its
		/// remaining bits lie outside all of them.
		/// </summary>
		SC_MANAGER_ALL_ACCESS            = 0x000F003F,
		SC_MANAGER_CREATE_SERVICE        = 0x0002,
		SC_MANAGER_CONNECT               = 0x0001,
		SC_MANAGER_ENUMERATE_SERVICE     = 0x0004,
		SC_MANAGER_LOCK                  = 0x0008,
		SC_MANAGER_MODIFY_BOOT_CONFIG    = 0x0020,
		SC_MANAGER_QUERY_LOCK_STATUS     = 0x0010
	}
	[Flags()]
	public enum TOKEN_PRIVILEGE_ATTRIBUTES : uint
	{
		/// <summary>
		/// The backing type is uint because the 0x80000000 bit below does not fit in a signed int.
		/// </summary>
		SE_PRIVILEGE_ENABLED      = 0x00000002,
		SE_PRIVILEGE_ENABLED_BY_DEFAULT=0x00000001,
		SE_PRIVILEGE_USED_FOR_ACCESS=0x80000000,
	}

}
