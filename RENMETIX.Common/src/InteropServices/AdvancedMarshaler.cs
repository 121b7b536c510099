/*
 * Maps the public instance fields of a subclass onto a fixed-length byte record and back, visiting
 * them through reflection in the order GetFields returns them. An AdvancedMarshalAsAttribute on
 * the class sets the character set, code page and fill character. A CustomMarshalAsAttribute on a
 * field sets string and array sizes, names a size field, and sets MVS word and charset options.
 * The constructor computes Size and allocates ByteArray. Serialize writes the fields into
 * ByteArray through WriteToStream, and Deserialize reads them back through ReadFromStream. The
 * read and write routines for each type come from MarshallingMethods, keyed by field type, while
 * integers and enums pass through the two ValueType helpers.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace RENMETIX.Common.InteropServices {
  public abstract class AdvancedMarshaler {

    /// <summary>
    /// This default is used when the subclass has no class attribute. ResetCharset and
    /// CreateDataBuffer change this object in place.
    /// </summary>
    private AdvancedMarshalAsAttribute marshalasattribute = new AdvancedMarshalAsAttribute();
    /// <summary>
    /// The reader is kept so that the next Deserialize can close the previous reader and its stream
    /// first.
    /// </summary>
    private BinaryReader            binReader      = null;
    private BinaryWriter            binWriter      = null;
    private MemoryStream            stream         = null;
    /// <summary>
    /// Cached by CreateDataBuffer. Serialize recomputes it when size fields are in use.
    /// </summary>
    private int                     size           = 0;
    /// <summary>
    /// Set once GetFieldSize meets a field whose size is read from another field. From then on
    /// every Serialize recomputes the size and allocates a new buffer, because the record length
    /// follows that field's current value.
    /// </summary>
    private bool                    sizeOfAttributesInUse = false;
    private byte[]                  data           = null;
    /// <summary>
    /// Single-byte character set that the bytes of a number pass through on their way to and from
    /// the record's character set; it keeps every byte value, where ASCII would turn 128-255 into '?'.
    /// </summary>
    private static readonly Encoding numberBytesEncoding = Encoding.GetEncoding(28591);

    /// <summary>
    /// Returns the internal buffer itself. After Serialize allocates a new buffer, an array
    /// obtained earlier no longer follows the fields.
    /// </summary>
    public byte[] ByteArray {
      get { return data; }
    }
    public Encoding CharacterSetEncoding {
      get { return marshalasattribute.Encoding; }
    }
    public string CharacterSetCodePageName {
      get { return marshalasattribute.CodePageName; }
    }
    public MarshallingCharSet CharacterSet {
      get { return marshalasattribute.CharacterSet; }
    }
    public string InitializationChar {
      get { return marshalasattribute.InitializationChar; }
    }
    public bool InitializeStructure {
      get { return marshalasattribute.InitializeStructure; }
    }

//<returns>Number in bytes</returns>
    public int Size {
//<returns>Number in bytes</returns>
      get { return size; }
    }

    /// <summary>
    /// Takes the first AdvancedMarshalAsAttribute found on the runtime type, including inherited
    /// ones. GetSize, which runs from here, creates nested record types with Activator, so each
    /// nested type needs a public parameterless constructor.
    /// </summary>
    public AdvancedMarshaler() {
      object[] attributes = GetType().GetCustomAttributes(typeof(AdvancedMarshalAsAttribute),true);
      if (attributes != null && attributes.Length > 0) {
        marshalasattribute = (AdvancedMarshalAsAttribute)attributes[0]; 
      }
      CreateDataBuffer();
    }

    /// <summary>
    /// The encoding must be set before Serialize and Deserialize use CharacterSetEncoding. The fill
    /// character is trimmed to its first character, so "AB" becomes "A", and null becomes empty.
    /// </summary>
    private void CreateDataBuffer() {
      // Convert CodePage to encoding
      marshalasattribute.SetEncoding();

      // Set Character Filler
      if (marshalasattribute.InitializationChar == null) {
        marshalasattribute.InitializationChar = string.Empty;
      }
      if (marshalasattribute.InitializationChar.Length > 0) {
        marshalasattribute.InitializationChar = InitializationChar.Substring(0,1);
      }

      // Create Data (Internal Data)
      size = GetSize();
      data = new byte[size];
      // Writing the current field values and reading them straight back leaves the fields holding
      // exactly what a record built from them decodes to.
      if (marshalasattribute.InitializeStructure) {
        Serialize();   // Fill with Blanks before read of Server
        Deserialize(); // Read yourself
      }
    }

    /// <summary>
    /// Rebuilds the buffer under the new settings. Earlier bytes in ByteArray are dropped and a new
    /// array is allocated.
    /// </summary>
    public void ResetCharset(MarshallingCharSet characterSet, string codePageName, string initializationChar) {
      // Replace attribute values
      marshalasattribute.CharacterSet      = characterSet;
      marshalasattribute.InitializationChar= initializationChar;
      marshalasattribute.CodePageName      = codePageName;
      // Create Data (Internal Data)
      CreateDataBuffer();
    }

    /// <summary>
    /// Same as the other overload, but it stores the encoding's EncodingName where that overload
    /// takes a code page name.
    /// </summary>
    public void ResetCharset(MarshallingCharSet characterSet, Encoding encoding, string initializationChar) {
      // Replace attribute values
      marshalasattribute.CharacterSet      = characterSet;
      marshalasattribute.InitializationChar= initializationChar;
      marshalasattribute.CodePageName      = encoding.EncodingName;
      // Create Data (Internal Data)
      CreateDataBuffer();
    }

    /// <summary>
    /// Re-reads every field from the current bytes of the buffer, using a reader built on the
    /// record's encoding. It does nothing while the buffer is null.
    /// </summary>
    public void Deserialize() {
      if (data != null) {
        if (binReader != null) {
          binReader.Close();
          stream.Close();
        }
        stream    = new MemoryStream(data);
        binReader = new BinaryReader(stream, CharacterSetEncoding);
        ReadFromStream(binReader);
        binReader.Close();
      }
    }

    /// <summary>
    /// Copies from the start of buffer only as much as fits. With a 100-byte record and a 60-byte
    /// buffer, the first 60 bytes are replaced and the last 40 keep their old contents. A 150-byte
    /// buffer has only its first 100 bytes used.
    /// </summary>
    public void DeserializeFromByteArray(byte[] buffer) {
      if (data != null) {
        int length = data.Length;
        if (buffer.Length < length) {
          length = buffer.Length;
        } 
        Array.Copy(buffer,0,data,0,length);
        Deserialize();
      }
    }
    /// <summary>
    /// Places buffer at destIndex and clamps the length to the room left. With a 100-byte record
    /// and destIndex 30, at most 70 bytes are copied. A destIndex past the end gives a negative
    /// length, and Array.Copy then throws.
    /// </summary>
    public void DeserializeFromByteArray(byte[] buffer, int destIndex) {
      if (data != null) {
        int length = data.Length - destIndex;
        if (buffer.Length < length) {
          length = buffer.Length;
        } 
        Array.Copy(buffer,0,data,destIndex,length);
        Deserialize();
      }
    }
    /// <summary>
    /// The length is not clamped, so Array.Copy throws when either range falls outside its array.
    /// </summary>
    public void DeserializeFromByteArray(byte[] buffer, int sourceIndex, int destIndex, int length) {
      if (data != null) {
        Array.Copy(buffer,sourceIndex,data,destIndex,length);
        Deserialize();
      }
    }

    /// <summary>
    /// Returns a count that the caller scales: characters for strings, elements for record arrays,
    /// and the raw value for primitive arrays. Without an attribute, only arrays get a size, taken
    /// from the current array's Length. Every other field gives 0.
    /// </summary>
    protected int GetFieldSize(FieldInfo field) {
      int fieldsize = 0;
      CustomMarshalAsAttribute fieldattribute = null;

      // Get field custom attributes from marshaled class
      fieldattribute = GetCustomAttribute(field); 

      // Requires Explicit Check (custom marshalling required)
      if (fieldattribute != null) {
        // If Size Field specified, retrieve contents of sizefield
        if (fieldattribute.SizeFieldName != null) {
          sizeOfAttributesInUse = true;
          // The named field must be a public field of this type declared exactly as int, because
          // the unboxing cast throws for a short or a long.
          return (int)GetType().GetField(fieldattribute.SizeFieldName).GetValue(this);
        } 
        //
	      // Verify been specified - Have to make decission before it comes to overlay
        // or not to overlay. The IsMvsHalfWord, IsMvsFullWord, IsMvsDoubleWord is the
        // hook to use these functions. 
        //
        if (fieldattribute.IsMvsHalfWord || fieldattribute.IsMvsFullWord || fieldattribute.IsMvsDoubleWord) {
          if (field.FieldType == typeof(String)) {
            throw new C3Exception("IsMvsHalfWord | IsMvsFullWord | IsMvsDoubleWord attributes cannot be specified for a String type field!  Field in Error = " + field.Name);
          }
        }
      // Default to fixed size
        return fieldattribute.SizeConst;
      } // perhaps auto-marshalling
      else {
        if (field.FieldType.IsArray) {
          // The array must already exist, so a field initialized to new byte[8] counts 8.
          Array arraycontent = (Array)GetType().GetField(field.Name).GetValue(this);
          fieldsize = arraycontent.Length;
        }
      }
      return fieldsize;
    }

    protected CustomMarshalAsAttribute GetCustomAttribute(FieldInfo field) {
      CustomMarshalAsAttribute fieldattribute = null;
      object[] attributes = null;

      // Get field custom attributes from marshaled class
      attributes = field.GetCustomAttributes(typeof(CustomMarshalAsAttribute),true); 

      // Requires Explicit Check (custom marshalling required)
      if (attributes.Length == 0) {
        return fieldattribute;
      }
      fieldattribute = (CustomMarshalAsAttribute)attributes[0]; 
      return fieldattribute;
    }

    /// <summary>
    /// Adds up the byte sizes of all public instance fields. For example, an int, a string with
    /// SizeConst 10 and one byte per character, and a byte[4] give 4 + 10 + 4 = 18. A primitive
    /// array's count is added with no element-size factor, so for an int array SizeConst is a byte
    /// count, which ReadFromStream divides by 4.
    /// </summary>
    public int GetSize() {
      int totalsize = 0;
      int fieldsize = 0;

      foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
        // Any arrays?
        if (field.FieldType.IsArray) {
          fieldsize = GetFieldSize(field);
          // An array of records counts each element's record size.
          if (!field.FieldType.GetElementType().IsPrimitive) {
            // A throwaway instance of the element type is created only to measure one element.
            // Five 20-byte elements give 100.
            fieldsize *= ((AdvancedMarshaler)Activator.CreateInstance(field.FieldType.GetElementType())).GetSize();
          }
        } 
        // Is string?
        else if (field.FieldType == typeof(string)) {
          fieldsize = GetFieldSize(field);
          // The class attribute's bytes per character turn the character count into bytes.
          fieldsize *= marshalasattribute._stringsizeinbytes;
        }
        // Native Data Type?
        else if (field.FieldType.IsPrimitive) {
          fieldsize = Marshal.SizeOf(field.FieldType);
        }
        // Enum?
        else if (field.FieldType.IsEnum) {
          fieldsize = Marshal.SizeOf(Enum.GetUnderlyingType(field.FieldType));
        }
        // Structure. Native or overlayed
        else if (field.FieldType.IsValueType)  {
          // Structures use their marshaled layout size.
          fieldsize = Marshal.SizeOf(field.FieldType);
        }
        // Class
        else {
          // A fresh instance is measured, so a nested record's size fields count with their
          // default values, not the live field's.
          AdvancedMarshaler fieldclass = (AdvancedMarshaler)Activator.CreateInstance(field.FieldType);
          fieldsize = fieldclass.GetSize();
        }
        totalsize += fieldsize;
      }
      return totalsize;
    }

    /// <summary>
    /// Must consume exactly the bytes GetSize counted, field by field in the same order, because
    /// the reader is positioned by the fields before. The read method looked up here is used only
    /// by the branches that need it.
    /// </summary>
    public virtual void ReadFromStream(BinaryReader reader) {
      object[] args = null;

      foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
        MethodInfo          readmethod      = (MethodInfo)MarshallingMethods.ReadMethods[field.FieldType];

        // Complex types have a reference to the custom marshal attribute
        CustomMarshalAsAttribute fieldattribute  = GetCustomAttribute(field); 

        // Any arrays?
        if (field.FieldType.IsArray) { 
          // It will end up as an array, but we need to found out what type...
          Type elementType = field.FieldType.GetElementType();  
          if (elementType.IsValueType && elementType.IsPrimitive) {
            // It is {short, int, long, byte, signed 1-byte, unsigned 2-byte...}
            if (elementType == typeof(char) || elementType == typeof(byte)) {       // has own read method
              // Char and byte arrays are read through a method on the reader instance, with the
              // element count as the only argument.
              args = new object[]{GetFieldSize(field)};
              field.SetValue(this, readmethod.Invoke(reader, args));
            } else if (elementType == typeof(int)) {
              // For an int array the size is in bytes. SizeConst 12 reads 3 ints.
              args    = new object[]{reader, (GetFieldSize(field)/4)};
              field.SetValue(this, readmethod.Invoke(null, args));
            } else {
              args    = new object[]{reader, GetFieldSize(field)};
              field.SetValue(this, readmethod.Invoke(null, args));
            }
          } else {
            // Assume array of structures...
            int elementcount = GetFieldSize(field);
            // Next assumption is array of classes.
            readmethod           = (MethodInfo)MarshallingMethods.ReadMethods[typeof(AdvancedMarshaler)];
            // Each element is created new and then reads itself from the shared reader. Each
            // constructor also allocates that element's own buffer.
            Array structurearray = Array.CreateInstance(elementType, elementcount);
            for (int i=0; i<elementcount; i++) {
              structurearray.SetValue(Activator.CreateInstance(elementType),i);       // Important...
              readmethod.Invoke(structurearray.GetValue(i),new object[]{reader});
            }
            field.SetValue(this, structurearray);
          }
        } // Is string?
        else if (field.FieldType == typeof(string))  { 
          // Read string from stream
          args = new object[]{reader, GetFieldSize(field), marshalasattribute, fieldattribute};
          // Both attributes are passed so the string routine sees the record's character set and
          // the field's options.
          field.SetValue(this, readmethod.Invoke(null, args));
        } // Native Data Type?
        else if (field.FieldType.IsValueType && field.FieldType.IsPrimitive) {
          // Integer primitives are decoded by the helper. Other primitives, such as double or
          // bool, fall back to a method on the reader.
          if (!ReadFromStreamValueType(reader, field, fieldattribute)) {
            field.SetValue(this, readmethod.Invoke(reader, null));
          }
        } // Can be a (sub-classed) structure (value) or a class
        else if (field.FieldType.IsValueType && !field.FieldType.IsPrimitive) {
          // Serialize as possible data types (with few exceptions)
          if (!ReadFromStreamValueType(reader, field, fieldattribute)) {
            // Enums go through the helper above, and other structures use the static routine
            // registered for their type.
            args = new object[]{reader};
            field.SetValue(this, readmethod.Invoke(null, args));
          }
        }
        else {
          // The nested record already held in the field reads straight from this reader, not from
          // its own buffer, so the field must not be null.
          object customclass = field.GetValue(this);
          ((AdvancedMarshaler)customclass).ReadFromStream(reader);
        }
      }
    }

    /// <summary>
    /// Reads an integer or enum as raw bytes of its marshaled size. The bytes are then optionally
    /// reversed and charset-converted before BitConverter builds the value. It returns false for
    /// types outside the seven integer types, which leaves the caller to read them another way.
    /// </summary>
    private bool ReadFromStreamValueType(BinaryReader reader, FieldInfo field, CustomMarshalAsAttribute fieldattribute) {
      MvsDataBinary                 tempvalue;
      System.Type                   enumbasetype= null;
      System.Type                   basetype    = null;
      int                           length      = 0;
      bool                          convert     = false;
      if (field.FieldType.IsEnum)  {
        length = Marshal.SizeOf(Enum.GetUnderlyingType(field.FieldType));
        enumbasetype = System.Enum.GetUnderlyingType(field.FieldType);
      }
      else if (field.FieldType.IsValueType && field.FieldType.IsPrimitive) {
        length = Marshal.SizeOf(field.FieldType);
        basetype = field.FieldType; 
      }

      if (enumbasetype != null) {
        basetype = enumbasetype;
      }
      if (basetype == null) {
        convert = false;
      }
      else if (basetype == typeof(byte)) {
        convert = true;
      }
      else if (basetype == typeof(UInt16)) {
        convert = true;
      }
      else if (basetype == typeof(UInt32)) {
        convert = true;
      }
      else if (basetype == typeof(UInt64)) {
        convert = true;
      }
      else if (basetype == typeof(Int16)) {
        convert = true;
      }
      else if (basetype == typeof(Int32)) {
        convert = true;
      }
      else if (basetype == typeof(Int64)) {
        convert = true;
      }
      else {
        convert = false;
      }

      if (!convert)  {
        return false;
      }

      object[] args = null;
      args = new object[]{reader, length};
      MethodInfo ReadMethod=(MethodInfo)MarshallingMethods.ReadMethods[typeof(MvsDataBinary)];
      tempvalue = (MvsDataBinary)ReadMethod.Invoke(null, args);

      if (fieldattribute != null) {
        if (fieldattribute.IsMvsHalfWord || fieldattribute.IsMvsFullWord || fieldattribute.IsMvsDoubleWord) {
          // MVS words are stored high byte first. On a little-endian machine, bytes 00 00 01 2C
          // are reversed to 2C 01 00 00, which ToInt32 reads as 300.
          Array.Reverse(tempvalue.Value);
        }
        // True always converts, NotSet converts only when the record is EBCDIC, and any other
        // value skips conversion.
        if (fieldattribute.ConvertCharset == BooleanEx.True) {
          // The bytes go through the character set back to single bytes, undoing the conversion
          // done when writing.
          tempvalue.Value = Encoding.Convert(CharacterSetEncoding, numberBytesEncoding, tempvalue.Value);
        } else if (fieldattribute.ConvertCharset == BooleanEx.NotSet && CharacterSet == MarshallingCharSet.EBCDIC) {
          tempvalue.Value = Encoding.Convert(CharacterSetEncoding, numberBytesEncoding, tempvalue.Value);
        }
      } else if (CharacterSet == MarshallingCharSet.EBCDIC) {
        tempvalue.Value = Encoding.Convert(CharacterSetEncoding, numberBytesEncoding, tempvalue.Value);
      }
      
      if (basetype == typeof(byte))  {
        // A byte field takes only the first byte read.
        field.SetValue(this, tempvalue.Value[0]);
      }
      else if (basetype == typeof(UInt16))  {
        field.SetValue(this, BitConverter.ToUInt16(tempvalue.Value, 0));
      }
      else if (basetype == typeof(UInt32))  {
        field.SetValue(this, BitConverter.ToUInt32(tempvalue.Value, 0));
      }
      else if (basetype == typeof(UInt64))  {
        field.SetValue(this, BitConverter.ToUInt64(tempvalue.Value, 0));
      }
      else if (basetype == typeof(Int16))  {
        field.SetValue(this, BitConverter.ToInt16(tempvalue.Value, 0));
      }
      else if (basetype == typeof(Int32))  {
        field.SetValue(this, BitConverter.ToInt32(tempvalue.Value, 0));
      }
      else if (basetype == typeof(Int64))  {
        field.SetValue(this, BitConverter.ToInt64(tempvalue.Value, 0));
      }
      return true;
    }

    /// <summary>
    /// Rewrites the whole buffer from the current field values. With size fields in use, the buffer
    /// is first reallocated to the current Size. The MemoryStream over a fixed array cannot grow,
    /// so writing past Size throws.
    /// </summary>
    public void Serialize() {
      if (data != null) {
        if (sizeOfAttributesInUse) {
          size=GetSize();
          data = new byte[size];
        }
        stream = new MemoryStream(data);
        binWriter = new BinaryWriter(stream,Encoding.Unicode);
        WriteToStream(binWriter);
        binWriter.Close();
      }
    }

    /// <summary>
    /// Writes the fields in the same order and byte counts that ReadFromStream reads them. Any
    /// failure is rethrown as a plain Exception that names the field, for example "amount"
    /// (System.Int32), and carries only the original message.
    /// </summary>
    public virtual void WriteToStream(BinaryWriter writer) {
      object[] args = null;
      // Show error
      string errorlocation = string.Empty;

      try {
        foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
          // Set before any work on the field, so that a failure names the field being written.
          errorlocation = "\"" + field.Name + "\" (" + field.FieldType + ")";
          object value        = field.GetValue(this);
          MethodInfo writemethod   = (MethodInfo)MarshallingMethods.WriteMethods[field.FieldType];
          CustomMarshalAsAttribute fieldattribute = GetCustomAttribute(field);
          
          // Any arrays?
          if (field.FieldType.IsArray) { 
            // It will end up as an array, but we need to found out what type...
            Type elementType = field.FieldType.GetElementType(); 
            if (elementType.IsValueType && elementType.IsPrimitive) {
              // It is {short, int, long, single characters}
              Array array = (Array)field.GetValue(this);
              // The array is passed with the size from GetFieldSize, and its own Length is not
              // checked here.
              args        = new object[]{writer, array, GetFieldSize(field)};
              writemethod.Invoke(null, args);
            } else {
              // Assume array of structures...
              int elementcount = GetFieldSize(field);
              // Next assumption is array of classes.
              MethodInfo    structurewritemethod = (MethodInfo)MarshallingMethods.WriteMethods[typeof(AdvancedMarshaler)];
              Array structurearray              = (Array)field.GetValue(this);
              // The loop count comes from GetFieldSize, so the array must hold at least that many
              // elements, and any extra elements are not written.
              for (int i=0; i<elementcount; i++) {
                structurewritemethod.Invoke(structurearray.GetValue(i),new object[]{writer});
              }
            }
          } // Is string?
          else if (field.FieldType == typeof(string))  { 
            args = new object[]{writer, field.GetValue(this), GetFieldSize(field), marshalasattribute, fieldattribute};
            writemethod.Invoke(null, args);
          } // Native Data Type?
          else if (field.FieldType.IsValueType && field.FieldType.IsPrimitive) {
            // Integer primitives are encoded by the helper. Others fall back to the writer method
            // registered for their type, invoked with the value.
            if (!WriteToStreamValueType(writer, field, fieldattribute)) {
              writemethod.Invoke(writer, new object[]{value});
            }
          } // Can be a (sub-classed) structure (value) or a class
          else if (field.FieldType.IsValueType && !field.FieldType.IsPrimitive) {
            // Serialize as possible data types (with few exceptions)
            if (!WriteToStreamValueType(writer, field, fieldattribute)) {
              args = new object[]{writer, field.GetValue(this)};
              writemethod.Invoke(null, args);
            }
          } else {
            ((AdvancedMarshaler)value).WriteToStream(writer);
          }
        }
      } catch (Exception e) {
        throw new Exception("Could not write " + errorlocation + " field to data stream!  " + e.Message);
      }
    }

    /// <summary>
    /// The inverse of ReadFromStreamValueType. BitConverter gives the bytes in machine order, MVS
    /// words are reversed, the charset options are applied, and the bytes are written through the
    /// MvsDataBinary routine. It returns false for non-integer types.
    /// </summary>
    private bool WriteToStreamValueType(BinaryWriter writer, FieldInfo field, CustomMarshalAsAttribute fieldattribute) {
      MvsDataBinary   tempvalue = default(MvsDataBinary);
      System.Type     enumbasetype = null;
      System.Type     basetype = null;
      int             length = 0;

      // Determine Actual Data Type
      if (field.FieldType.IsEnum)  {
        length = Marshal.SizeOf(Enum.GetUnderlyingType(field.FieldType));
        enumbasetype = System.Enum.GetUnderlyingType(field.FieldType);
      }
      else if (field.FieldType.IsValueType && field.FieldType.IsPrimitive) {
        length = Marshal.SizeOf(field.FieldType);
        basetype = field.FieldType; 
      }
      if (enumbasetype != null) {
        basetype = enumbasetype;
      }
      if (basetype == null) {
        return false;
      }

      // Byte is handled as specail unint16... Convert from Int32/Int16 to byte(4) ...
        if (basetype == typeof(byte))  {
        // The byte is widened to Int16 and cut back to one byte. On a little-endian machine, 200
        // gives C8 00 and keeps C8.
        byte [] partial = BitConverter.GetBytes((Int16)(byte)field.GetValue(this));
        Array.Resize<byte>(ref partial, 1);
        tempvalue.Value = partial;
      }
      else if (basetype == typeof(UInt16))  {
        tempvalue.Value = BitConverter.GetBytes((UInt16)field.GetValue(this));
      }
      else if (basetype == typeof(UInt32))  {
        tempvalue.Value = BitConverter.GetBytes((UInt32)field.GetValue(this));
      }
      else if (basetype == typeof(UInt64))  {
        tempvalue.Value = BitConverter.GetBytes((UInt64)field.GetValue(this));
      }
      else if (basetype == typeof(Int16))  {
        tempvalue.Value = BitConverter.GetBytes((Int16)field.GetValue(this));
      }
      else if (basetype == typeof(Int32))  {
        tempvalue.Value = BitConverter.GetBytes((Int32)field.GetValue(this));
      }
      else if (basetype == typeof(Int64))  {
        tempvalue.Value = BitConverter.GetBytes((Int64)field.GetValue(this));
      }
      else {
        return false;
      }
      // Correct value for mainframe storage... store as full byte... (32 bit..)
      if (fieldattribute != null) {
        if (fieldattribute.IsMvsHalfWord || fieldattribute.IsMvsFullWord || fieldattribute.IsMvsDoubleWord) {
          // On a little-endian machine, Int32 300 goes from 2C 01 00 00 to 00 00 01 2C.
          Array.Reverse(tempvalue.Value);
        }
        // Convert to EBCDIC (explicit)
        if (fieldattribute.ConvertCharset == BooleanEx.True) {
          // Each number byte is treated as a single-byte character and re-encoded into the
          // record's character set, the reverse of the read path.
          tempvalue.Value = Encoding.Convert(numberBytesEncoding, CharacterSetEncoding, tempvalue.Value);
        } else if (fieldattribute.ConvertCharset == BooleanEx.NotSet && CharacterSet == MarshallingCharSet.EBCDIC) {
          tempvalue.Value = Encoding.Convert(numberBytesEncoding, CharacterSetEncoding, tempvalue.Value);
        }
      } else if (CharacterSet == MarshallingCharSet.EBCDIC) {
        tempvalue.Value = Encoding.Convert(numberBytesEncoding, CharacterSetEncoding, tempvalue.Value);
      }
     // Use work way around to avoid function overhead... 
      object[]       args            = null;
      // The bytes, after any reversal and conversion, are written through the routine registered
      // for MvsDataBinary.
      args=new object[]{writer, tempvalue};
      MethodInfo     WriteDataMethod = (MethodInfo)MarshallingMethods.WriteMethods[typeof(MvsDataBinary)];
      WriteDataMethod.Invoke(null, args);
      return true;
      
    }
  }
}
