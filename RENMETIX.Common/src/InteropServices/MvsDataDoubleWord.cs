using System;

namespace RENMETIX.Common.InteropServices
{
	/// <summary>
	/// 
	/// Summary description for MvsDataDoubleWord.
	/// 
	/// </summary>
	public struct MvsDataDoubleWord
	{
		/// <summary>
		/// ulong.MaxValue
		/// </summary>
		public const UInt64 MaxValue= UInt64.MaxValue;
		/// <summary>
		/// ulong.MinValue
		/// </summary>
		public const UInt64 MinValue = 0;		
		
		/// <summary>
		/// Actual value.
		/// </summary>
		public UInt64 Value;
		
		/// <summary>
		/// 64-bit integer (long) value of the data.
		/// </summary>
		public Int64 ValueInt64
		{
			get{return Convert.ToInt64(Value);}
			set{Value = Convert.ToUInt64(value);}
		}

		/// <summary>
		/// Number of bytes this value class uses in byte array form.
		/// </summary>
		public int SizeInBytes
		{
			get{return 8;}
		}
		
		/// <summary>
		/// Makes a copy of the byte array.
		/// </summary>
		public byte[] Bytes
		{
			get
			{
				return System.BitConverter.GetBytes(Value);
			}
			set
			{
				this.Value = System.BitConverter.ToUInt64(value, 0);
			}
		}

		/// <summary>
		/// Raw EBCDIC byte data.
		/// </summary>
		public byte[] EBCDICBytes
		{
			get
			{
				int s = this.SizeInBytes;
				byte[] bytes = new byte[s];
					
				Array.Copy(this.Bytes, bytes, s);
				Array.Reverse(bytes);
				return bytes;				
			}
		}

		/// <summary>
		/// EBCDIC 64-bit double word value.
		/// </summary>
		public UInt64 EBCDICValue
		{
			get
			{
				int s = this.SizeInBytes;
				byte[] bytes = new byte[s];
					
				Array.Copy(this.Bytes, bytes, s);
				Array.Reverse(bytes);
				return System.BitConverter.ToUInt64(bytes, 0);
			}
		}


		/// <summary>
		/// 
		/// Populates this structure with values in EBCDIC byte array
		/// starting at the index specified.
		/// 
		/// </summary>
		/// <param name="sourceArray"></param>
		/// <param name="sourceIndex"></param>
		public void FromEBCDICBytes(System.Array sourceArray, int sourceIndex)
		{
			int s = this.SizeInBytes;
			byte[] bytes = new byte[s];
					
			Array.Copy(sourceArray, sourceIndex, bytes, 0, s);
			Array.Reverse(bytes);
			this.Value = System.BitConverter.ToUInt64(bytes, 0);
		}

		/// <summary>
		/// 
		/// Populates this structure with values in EBCDIC byte array
		/// starting at the beginning of the array.
		/// 
		/// </summary>
		/// <param name="sourceArray"></param>
		public void FromEBCDICBytes(System.Array sourceArray)
		{
			this.FromEBCDICBytes(sourceArray, 0);
		}
	}
}
