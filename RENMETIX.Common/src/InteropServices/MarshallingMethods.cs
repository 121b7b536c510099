using System;
using System.Collections;
using System.Globalization;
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
      // The other arrays take the byte count that GetSize counts; int[] is read with an element count.
      ReadMethods[typeof(int[])]   = self.GetMethod("ReadInt32Array", statics);

      ReadMethods[typeof(string)]  = self.GetMethod("ReadString", statics);
      WriteMethods[typeof(string)] = self.GetMethod("WriteString", statics);

      // Primitives that the value-type path does not convert are read and written as they are.
      ReadMethods[typeof(bool)]   = new BooleanMethod();
      WriteMethods[typeof(bool)]  = ReadMethods[typeof(bool)];
      ReadMethods[typeof(char)]   = typeof(BinaryReader).GetMethod("ReadChar");
      ReadMethods[typeof(sbyte)]  = typeof(BinaryReader).GetMethod("ReadSByte");
      ReadMethods[typeof(float)]  = typeof(BinaryReader).GetMethod("ReadSingle");
      ReadMethods[typeof(double)] = typeof(BinaryReader).GetMethod("ReadDouble");
      foreach (Type type in new Type[] {typeof(char), typeof(sbyte), typeof(float), typeof(double)}) {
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

    /// <summary>count is in elements, four bytes each.</summary>
    private static int[] ReadInt32Array(BinaryReader reader, int count) {
      return ReadArray<int>(reader, count * 4);
    }

    /// <summary>Reads count bytes into as many whole elements as they hold.</summary>
    private static T[] ReadArray<T>(BinaryReader reader, int count) where T : struct {
      T[] array = new T[count / Buffer.ByteLength(new T[1])];
      byte[] bytes = reader.ReadBytes(count);
      Buffer.BlockCopy(bytes, 0, array, 0, Math.Min(bytes.Length, Buffer.ByteLength(array)));
      return array;
    }

    /// <summary>Writes exactly count bytes: the array cut or padded with zeros.</summary>
    private static void WriteArray<T>(BinaryWriter writer, T[] array, int count) where T : struct {
      T[] fixedarray = new T[count / Buffer.ByteLength(new T[1])];
      if (array != null) Array.Copy(array, fixedarray, Math.Min(fixedarray.Length, array.Length));
      byte[] bytes = new byte[count];
      Buffer.BlockCopy(fixedarray, 0, bytes, 0, Buffer.ByteLength(fixedarray));
      writer.Write(bytes);
    }
    #endregion

    #region Boolean
    /// <summary>
    /// A bool field in the four bytes that GetSize counts (Marshal.SizeOf), where BinaryReader and
    /// BinaryWriter take one. Its call sites invoke it on the reader, or on the writer with the value.
    /// </summary>
    private sealed class BooleanMethod : MethodInfo {
      public override object Invoke(object target, BindingFlags flags, Binder binder, object[] args, CultureInfo culture) {
        BinaryReader reader = target as BinaryReader;
        if (reader != null) return reader.ReadInt32() != 0;
        ((BinaryWriter)target).Write((bool)args[0] ? 1 : 0);
        return null;
      }
      public override string Name { get { return "Boolean"; } }
      public override Type DeclaringType { get { return typeof(MarshallingMethods); } }
      public override Type ReflectedType { get { return typeof(MarshallingMethods); } }
      public override MethodAttributes Attributes { get { return MethodAttributes.Public; } }
      public override RuntimeMethodHandle MethodHandle { get { throw new NotSupportedException(); } }
      public override ICustomAttributeProvider ReturnTypeCustomAttributes { get { return null; } }
      public override MethodInfo GetBaseDefinition() { return this; }
      public override MethodImplAttributes GetMethodImplementationFlags() { return MethodImplAttributes.IL; }
      public override ParameterInfo[] GetParameters() { return new ParameterInfo[0]; }
      public override object[] GetCustomAttributes(bool inherit) { return new object[0]; }
      public override object[] GetCustomAttributes(Type attributeType, bool inherit) { return new object[0]; }
      public override bool IsDefined(Type attributeType, bool inherit) { return false; }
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
