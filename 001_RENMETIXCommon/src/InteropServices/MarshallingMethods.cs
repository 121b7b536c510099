using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;

namespace RENMETIX.Common.InteropServices {
  /// <summary>
  /// The read and write methods of AdvancedMarshaler, keyed by field type. Each entry has the
  /// shape its call site in AdvancedMarshaler invokes.
  /// </summary>
  internal sealed class MarshallingMethods {
    public static readonly Hashtable ReadMethods  = new Hashtable();
    public static readonly Hashtable WriteMethods = new Hashtable();

    private MarshallingMethods() {}

    static MarshallingMethods() {
      Type self = typeof(MarshallingMethods);
      BindingFlags statics = BindingFlags.Static | BindingFlags.NonPublic;

      // char[] and byte[] are read by the BinaryReader itself with the count.
      ReadMethods[typeof(char[])]  = typeof(BinaryReader).GetMethod("ReadChars");
      ReadMethods[typeof(byte[])]  = typeof(BinaryReader).GetMethod("ReadBytes");
      WriteMethods[typeof(char[])] = self.GetMethod("WriteCharArray", statics);
      WriteMethods[typeof(byte[])] = self.GetMethod("WriteArray", statics).MakeGenericMethod(typeof(byte));
      foreach (Type type in new Type[] {typeof(int), typeof(short), typeof(long), typeof(ushort), typeof(uint), typeof(ulong), typeof(sbyte), typeof(float), typeof(double), typeof(bool)}) {
        ReadMethods[type.MakeArrayType()]  = self.GetMethod("ReadArray", statics).MakeGenericMethod(type);
        WriteMethods[type.MakeArrayType()] = self.GetMethod("WriteArray", statics).MakeGenericMethod(type);
      }
      // int[] is read with an element count but written with the byte count that GetSize counts.
      WriteMethods[typeof(int[])]  = self.GetMethod("WriteInt32Array", statics);

      ReadMethods[typeof(string)]  = self.GetMethod("ReadString", statics);
      WriteMethods[typeof(string)] = self.GetMethod("WriteString", statics);

      // Primitives that the value-type path does not convert are read and written as they are.
      ReadMethods[typeof(bool)]   = typeof(BinaryReader).GetMethod("ReadBoolean");
      ReadMethods[typeof(char)]   = typeof(BinaryReader).GetMethod("ReadChar");
      ReadMethods[typeof(sbyte)]  = typeof(BinaryReader).GetMethod("ReadSByte");
      ReadMethods[typeof(float)]  = typeof(BinaryReader).GetMethod("ReadSingle");
      ReadMethods[typeof(double)] = typeof(BinaryReader).GetMethod("ReadDouble");
      foreach (Type type in new Type[] {typeof(bool), typeof(char), typeof(sbyte), typeof(float), typeof(double)}) {
        WriteMethods[type] = typeof(BinaryWriter).GetMethod("Write", new Type[] {type});
      }

      ReadMethods[typeof(MvsDataHalfWord)]    = self.GetMethod("ReadHalfWord", statics);
      WriteMethods[typeof(MvsDataHalfWord)]   = self.GetMethod("WriteHalfWord", statics);
      ReadMethods[typeof(MvsDataFullWord)]    = self.GetMethod("ReadFullWord", statics);
      WriteMethods[typeof(MvsDataFullWord)]   = self.GetMethod("WriteFullWord", statics);
      ReadMethods[typeof(MvsDataDoubleWord)]  = self.GetMethod("ReadDoubleWord", statics);
      WriteMethods[typeof(MvsDataDoubleWord)] = self.GetMethod("WriteDoubleWord", statics);

      ReadMethods[typeof(AdvancedMarshaler)]  = typeof(AdvancedMarshaler).GetMethod("ReadFromStream");
      WriteMethods[typeof(AdvancedMarshaler)] = typeof(AdvancedMarshaler).GetMethod("WriteToStream");

      ReadMethods[typeof(MvsDataBinary)]  = self.GetMethod("ReadBinary", statics);
      WriteMethods[typeof(MvsDataBinary)] = self.GetMethod("WriteBinary", statics);
    }

    #region Arrays
    /// <summary>Writes exactly count one-byte characters: the array cut or padded with blanks.</summary>
    private static void WriteCharArray(BinaryWriter writer, char[] array, int count) {
      string text = (array == null ? string.Empty : new string(array));
      writer.Write(Encoding.ASCII.GetBytes(text.PadRight(count).Substring(0, count)));
    }

    /// <summary>count is in bytes, four to an element.</summary>
    private static void WriteInt32Array(BinaryWriter writer, int[] array, int count) {
      WriteArray<int>(writer, array, count / 4);
    }

    private static T[] ReadArray<T>(BinaryReader reader, int count) where T : struct {
      T[] array = new T[count];
      byte[] bytes = reader.ReadBytes(Buffer.ByteLength(array));
      Buffer.BlockCopy(bytes, 0, array, 0, bytes.Length);
      return array;
    }

    /// <summary>Writes exactly count elements: the array cut or padded with zeros.</summary>
    private static void WriteArray<T>(BinaryWriter writer, T[] array, int count) where T : struct {
      T[] fixedarray = new T[count];
      if (array != null) Array.Copy(array, fixedarray, Math.Min(count, array.Length));
      byte[] bytes = new byte[Buffer.ByteLength(fixedarray)];
      Buffer.BlockCopy(fixedarray, 0, bytes, 0, bytes.Length);
      writer.Write(bytes);
    }
    #endregion

    #region Strings
    /// <summary>The record's filler, a blank when it has none.</summary>
    private static string PaddingChar(AdvancedMarshalAsAttribute record) {
      return (string.IsNullOrEmpty(record.InitializationChar) ? " " : record.InitializationChar);
    }

    /// <summary>Reads size characters in the record's character set, without the trailing filler.</summary>
    private static string ReadString(BinaryReader reader, int size, AdvancedMarshalAsAttribute record, CustomMarshalAsAttribute field) {
      byte[] bytes = reader.ReadBytes(size * record._stringsizeinbytes);
      return record.Encoding.GetString(bytes).TrimEnd(PaddingChar(record)[0]);
    }

    /// <summary>Writes the value in the record's character set, cut or padded with the filler to size characters.</summary>
    private static void WriteString(BinaryWriter writer, string value, int size, AdvancedMarshalAsAttribute record, CustomMarshalAsAttribute field) {
      string text = (value == null ? string.Empty : value);
      text = (text.Length > size ? text.Substring(0, size) : text.PadRight(size, PaddingChar(record)[0]));
      writer.Write(record.Encoding.GetBytes(text));
    }
    #endregion

    #region Mainframe words (big-endian)
    private static MvsDataHalfWord ReadHalfWord(BinaryReader reader) {
      MvsDataHalfWord word = new MvsDataHalfWord();
      word.FromEBCDICBytes(reader.ReadBytes(word.SizeInBytes));
      return word;
    }
    private static void WriteHalfWord(BinaryWriter writer, MvsDataHalfWord word) {
      writer.Write(word.EBCDICBytes);
    }
    private static MvsDataFullWord ReadFullWord(BinaryReader reader) {
      MvsDataFullWord word = new MvsDataFullWord();
      word.FromEBCDICBytes(reader.ReadBytes(word.SizeInBytes));
      return word;
    }
    private static void WriteFullWord(BinaryWriter writer, MvsDataFullWord word) {
      writer.Write(word.EBCDICBytes);
    }
    private static MvsDataDoubleWord ReadDoubleWord(BinaryReader reader) {
      MvsDataDoubleWord word = new MvsDataDoubleWord();
      word.FromEBCDICBytes(reader.ReadBytes(word.SizeInBytes));
      return word;
    }
    private static void WriteDoubleWord(BinaryWriter writer, MvsDataDoubleWord word) {
      writer.Write(word.EBCDICBytes);
    }
    #endregion

    #region Binary
    private static MvsDataBinary ReadBinary(BinaryReader reader, int length) {
      MvsDataBinary binary = new MvsDataBinary();
      binary.Value = reader.ReadBytes(length);
      return binary;
    }
    private static void WriteBinary(BinaryWriter writer, MvsDataBinary binary) {
      writer.Write(binary.Value);
    }
    #endregion
  }
}
