/*
 * Holds a four-byte unsigned mainframe full word and converts it between the BitConverter byte
 * order of Bytes and the reversed order used by EBCDICBytes, EBCDICValue and FromEBCDICBytes.
 */
using System;  
using System.Text ; 

namespace RENMETIX.Common.InteropServices
{
	public struct MvsDataFullWord
	{
		public const uint MaxValue = uint.MaxValue ;
		public const uint MinValue = uint.MinValue ;

		public uint Value  ;

		public int ValueInt32
		{
			get
			{
				// Convert.ToInt32 throws OverflowException for values above int.MaxValue, and the
				// setter's Convert.ToUInt32 throws for negative input.
				return Convert.ToInt32(this.Value) ;
			}
			set
			{
				this.Value = Convert.ToUInt32(value) ;
			}
		}

		public int SizeInBytes
		{
			get
			{
				return 4 ;
			}
		}

		public byte[] Bytes
		{
			get
			{
				return BitConverter.GetBytes(this.Value) ;
			}
			set
			{
				this.Value = BitConverter.ToUInt32(value,0) ;
			}
		}

		public byte[] EBCDICBytes
		{
			get
			{
				int size = this.SizeInBytes ;
				byte[] bytes = new byte[size] ;
				Array.Copy(this.Bytes,bytes,size) ;
				// On a little-endian host, Value 1 gives Bytes 01 00 00 00, so this returns 00 00
				// 00 01.
				Array.Reverse(bytes) ;
				return bytes ;
			}
		}

		public uint EBCDICValue
		{
			get
			{
				int size = this.SizeInBytes ;
				byte[] bytes = new byte[size] ;
				Array.Copy(this.Bytes,bytes,size) ;
				Array.Reverse(bytes) ;
				return BitConverter.ToUInt32(bytes,0) ;
			}
		}

		public void FromEBCDICBytes(Array sourceArray, int sourceIndex)
		{
			int size = this.SizeInBytes ;
			byte[] bytes = new byte[size] ;
			// Reads exactly four bytes starting at sourceIndex, and Array.Copy throws if fewer
			// remain.
			Array.Copy(sourceArray,sourceIndex,bytes,0,size) ;
			Array.Reverse(bytes) ;
			this.Value = BitConverter.ToUInt32(bytes,0) ;
		}

		public void FromEBCDICBytes(Array sourceArray)
		{
			this.FromEBCDICBytes(sourceArray,0) ;
		}

	} // end of public struct MvsDataFullWord

} // end of namespace RENMETIX.Common.InteropServices
