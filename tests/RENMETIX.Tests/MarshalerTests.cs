/*
 * Checks AdvancedMarshaler records, which turn their public fields into a mainframe byte layout in
 * field order and read it back. Attributes set the field sizes in bytes, big-endian MVS half- and
 * fullwords, and EBCDIC text conversion for a whole class or a single field. The tests cover
 * nested records, arrays of records and primitives, bools, and a wrong attribute that the
 * constructor refuses.
 */
using RENMETIX.Common;
using RENMETIX.Common.InteropServices;
using Xunit;

namespace RENMETIX.Tests
{
	/// <summary>
	/// The class attribute makes EBCDIC the default for every field; fields with ConvertCharset
	/// False skip that translation.
	/// </summary>
	[AdvancedMarshalAs(CharacterSet = MarshallingCharSet.EBCDIC)]
	public class MainframeRecord : AdvancedMarshaler
	{
		[CustomMarshalAs(SizeConst = 5)] public string Name;
		/// <summary>
		/// SizeConst counts bytes, so 8 holds two 4-byte ints.
		/// </summary>
		[CustomMarshalAs(SizeConst = 8)] public int[] Numbers = new int[2];
		[CustomMarshalAs(IsMvsHalfWord = true, ConvertCharset = BooleanEx.False)] public short Half;
		[CustomMarshalAs(IsMvsFullWord = true, ConvertCharset = BooleanEx.False)] public int Full;
		public ushort Code;
	}

	public class CodeRecord : AdvancedMarshaler
	{
		[CustomMarshalAs(SizeConst = 2)] public string Code;
	}

	public class OuterRecord : AdvancedMarshaler
	{
		public CodeRecord Inner = new CodeRecord();
		[CustomMarshalAs(SizeConst = 2)] public CodeRecord[] Items = new CodeRecord[] { new CodeRecord(), new CodeRecord() };
		public MvsDataFullWord Word;
	}

	public class WordOnStringRecord : AdvancedMarshaler
	{
		[CustomMarshalAs(SizeConst = 4, IsMvsFullWord = true)] public string Name;
	}

	public class ShortArrayRecord : AdvancedMarshaler
	{
		[CustomMarshalAs(SizeConst = 4)] public short[] Vals;
		public byte End;
	}

	public class FlagRecord : AdvancedMarshaler
	{
		public bool Ok;
		public int N;
	}

	public class MarshalerTests
	{
		[Fact]
		public void RecordGivesMainframeBytesAndReadsThemBack()
		{
			MainframeRecord record = new MainframeRecord();
			record.Name = "AB";
			record.Numbers = new int[] { 1, 2 };
			record.Half = 0x0102;
			record.Full = 0x01020304;
			record.Code = 0x80C1;
			// Name "AB" becomes EBCDIC C1 C2, padded to 5 bytes with EBCDIC blanks (40). The ints
			// follow little-endian, then Half and Full big-endian. Total: 5+8+2+4+2 = 21 bytes.
			record.Serialize();

			// Code's bytes C1 80 pass through the character set: EBCDIC 65 20.
			Assert.Equal(new byte[] { 0xC1, 0xC2, 0x40, 0x40, 0x40, 1, 0, 0, 0, 2, 0, 0, 0, 1, 2, 1, 2, 3, 4, 0x65, 0x20 }, record.ByteArray);

			MainframeRecord read = new MainframeRecord();
			// The reader needs the same class so its layout matches the bytes.
			read.DeserializeFromByteArray(record.ByteArray);
			Assert.Equal("AB", read.Name);
			Assert.Equal(new int[] { 1, 2 }, read.Numbers);
			Assert.Equal(0x0102, read.Half);
			Assert.Equal(0x01020304, read.Full);
			Assert.Equal(0x80C1, read.Code);
		}

		[Fact]
		public void NestedRecordsAndArraysOfRecordsRoundTrip()
		{
			OuterRecord outer = new OuterRecord();
			// Size is 10: Inner takes 2 bytes, the two Items 2 each, and Word 4.
			Assert.Equal(10, outer.Size);
			outer.Inner.Code = "IN";
			outer.Items[0].Code = "A1";
			outer.Items[1].Code = "B2";
			outer.Word.Value = 0x0A0B0C0D;
			outer.Serialize();
			Assert.Equal("IN", System.Text.Encoding.ASCII.GetString(outer.ByteArray, 0, 2));
			// Word fills bytes 6 to 9 in big-endian order, after Inner and both Items.
			Assert.Equal(new byte[] { 0x0A, 0x0B, 0x0C, 0x0D }, new byte[] { outer.ByteArray[6], outer.ByteArray[7], outer.ByteArray[8], outer.ByteArray[9] });

			OuterRecord read = new OuterRecord();
			read.DeserializeFromByteArray(outer.ByteArray);
			Assert.Equal("IN", read.Inner.Code);
			Assert.Equal("B2", read.Items[1].Code);
			Assert.Equal(0x0A0B0C0Du, read.Word.Value);
		}

		[Fact]
		public void PrimitiveArraysAndBoolsTakeTheBytesThatTheSizeCounts()
		{
			ShortArrayRecord shorts = new ShortArrayRecord();
			shorts.Vals = new short[] { 258, 772 };
			shorts.End = 238;
			shorts.Serialize();
			// Vals has 4 bytes, two shorts: 258 (0x0102) is written 02 01 and 772 (0x0304) is
			// written 04 03. End then takes one byte, 0xEE.
			Assert.Equal(new byte[] { 2, 1, 4, 3, 0xEE }, shorts.ByteArray);
			ShortArrayRecord readShorts = new ShortArrayRecord();
			readShorts.DeserializeFromByteArray(shorts.ByteArray);
			Assert.Equal(new short[] { 258, 772 }, readShorts.Vals);
			Assert.Equal(238, readShorts.End);

			FlagRecord flag = new FlagRecord();
			flag.Ok = true;
			flag.N = 5;
			flag.Serialize();
			// A bool with no attribute takes 4 bytes, 1 for true, before the int's 4.
			Assert.Equal(new byte[] { 1, 0, 0, 0, 5, 0, 0, 0 }, flag.ByteArray);
			FlagRecord readFlag = new FlagRecord();
			readFlag.DeserializeFromByteArray(flag.ByteArray);
			Assert.True(readFlag.Ok);
			Assert.Equal(5, readFlag.N);
		}

		[Fact]
		public void WordAttributeOnStringIsRefused()
		{
			// The full-word attribute on a string is rejected when the record is constructed, and
			// the message names the field.
			C3Exception refused = Assert.Throws<C3Exception>(() => new WordOnStringRecord());
			Assert.Contains("Field in Error = Name", refused.Message);
		}
	}
}
