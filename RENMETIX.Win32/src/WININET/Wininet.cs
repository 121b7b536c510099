/*
 * Names WinINet option values as constants only. They cover FTP transfer-type bits with a mask,
 * internet access modes, connection-state flags, request flags, default server ports and the
 * service kinds of a connection.
 */
using System;
using System.Windows.Forms;

namespace RENMETIX.Win32.WININET
{
	#region Enumerations
	public enum FTPTransferTypes : int
	{
		FTP_TRANSFER_TYPE_UNKNOWN   = 0x00000000,
		FTP_TRANSFER_TYPE_ASCII     = 0x00000001,
		FTP_TRANSFER_TYPE_BINARY    = 0x00000002,
		/// <summary>
		/// Mask is 3. Computing value &amp; Mask drops all other flag bits and leaves the transfer
		/// type; for example, 0x08000002 &amp; 3 gives FTP_TRANSFER_TYPE_BINARY.
		/// </summary>
		Mask                        = (FTP_TRANSFER_TYPE_ASCII | FTP_TRANSFER_TYPE_BINARY),
	}
	public enum InternetAccessTypes : uint
	{
		/// <summary>
		/// Value 2 has no name here.
		/// </summary>
		PreConfig				= 0,
		DirectToNet				= 1,
		NamedProxy				= 3,
		PreConfigNoAutoProxy	= 4
	}
	[Flags()]
	public enum InternetConnectionTypes : uint
	{
		INTERNET_CONNECTION_CONFIGURED	= 0x40,
		INTERNET_CONNECTION_LAN			= 0x02,
		INTERNET_CONNECTION_MODEM		= 0x01,
		INTERNET_CONNECTION_MODEM_BUSY	= 0x08,
		INTERNET_CONNECTION_OFFLINE		= 0x20,
		INTERNET_CONNECTION_PROXY		= 0x04,
		INTERNET_RAS_INSTALLED			= 0x10
	}
	[Flags()]
	public enum InternetFlags : uint
	{
		/// <summary>
		/// The uint backing lets INTERNET_FLAG_RELOAD use 0x80000000.
		/// </summary>
		INTERNET_FLAG_PASSIVE           = 0x08000000,
		INTERNET_FLAG_RELOAD            = 0x80000000,
		INTERNET_FLAG_NO_CACHE_WRITE    = 0x04000000,
		/// <summary>
		/// DONT_CACHE equals NO_CACHE_WRITE, and OFFLINE equals FROM_CACHE. Each pair is one bit
		/// under two names, so formatting shows only one name per pair.
		/// </summary>
		INTERNET_FLAG_DONT_CACHE        = 0x04000000,
		INTERNET_FLAG_FROM_CACHE        = 0x01000000,
		INTERNET_FLAG_OFFLINE           = 0x01000000,
		INTERNET_FLAG_EXISTING_CONNECT  = 0x20000000,
	}

	public enum InternetServerPorts : int
	{
		FTP		= 21,
		GOPHER	= 70,
		HTTP	= 80,
		HTTPS	= 443,
		Socks	= 1080,
	}
	public enum InternetServiceTypes : uint
	{
		/// <summary>
		/// These are sequential codes, not bits, so exactly one value is chosen at a time.
		/// </summary>
		FTP			= 0x00000001,
		Gopher		= 0x00000002,
		HTTP		= 0x00000003
	}
	#endregion
}
