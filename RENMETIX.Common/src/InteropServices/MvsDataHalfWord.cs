using RENMETIX.Common;
using System;
using System.Text;

namespace RENMETIX.Common.InteropServices
{
	/// <summary>
	/// This structure is a map of the MVS high level assembler (HLASM) data type (half-word).  The 
    /// bytes aligned in big endian order within this structure to allow for ease of translation to
    /// underlying little endian processors windows processors.
	/// </summary>
	public struct MvsDataHalfWord
    {
        public const UInt16 MaxValue = UInt16.MaxValue;		
        public const UInt16 MinValue = UInt16.MinValue;
        public UInt16 Value;
        public Int16 ValueInt16
        {
            get { return Convert.ToInt16(Value); }
            set { Value = Convert.ToUInt16(value); }
        }
        public int SizeInBytes
        {
            get { return 2; }
        }
        public byte[] Bytes
        {
            get { return BitConverter.GetBytes(Value); }
            set { Value = BitConverter.ToUInt16(value, 0); }
        }
        public Byte[] EBCDICBytes
        {
            get
            {
                int byteSize = this.SizeInBytes;
                byte[] bytes = new byte[byteSize];
                Array.Copy(this.Bytes, bytes, byteSize);
                Array.Reverse(bytes); // Windows is intel so its little-endian! EBCDIC is big-endian so it needs to be reversed!
                return bytes;
            }
        }

        public UInt16 EBCDICValue
        {
            get
            {
                int byteSize = this.SizeInBytes;
                byte[] bytes = new byte[byteSize];
                Array.Copy(this.Bytes, bytes, byteSize);
                Array.Reverse(bytes); // Windows is intel so its little-endian! EBCDIC is big-endian so it needs to be reversed!
                return BitConverter.ToUInt16(bytes, 0);
            }
        }
        public void FromEBCDICBytes(Array sourceArray, int sourceIndex)
        {
            int byteSize = this.SizeInBytes;
            byte[] bytes = new byte[byteSize];
            // Get the bytes from the array
            Array.Copy(sourceArray, sourceIndex, bytes, 0, byteSize );
            Array.Reverse(bytes); // Windows is intel so its little-endian! EBCDIC is big-endian so it needs to be reversed!
            this.Value = BitConverter.ToUInt16(bytes, 0);
        }
        public void FromEBCDICBytes(Array sourceArray)
        {
            this.FromEBCDICBytes(sourceArray, 0);
        }
	}
}
