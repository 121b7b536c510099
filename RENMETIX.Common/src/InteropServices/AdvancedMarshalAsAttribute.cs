using System;
using System.Text;
namespace RENMETIX.Common.InteropServices
{
	/// <summary>
	/// 
	/// Adds support to convert EBCDIC strings to ASCII
	/// byte arrays, and visa-versa.
	/// 
	/// </summary>
	public sealed class AdvancedMarshalAsAttribute : Attribute
	{
		/// <summary>
		/// The .NET Internal character encoding to use for this data element.
		/// </summary>
		/// <remarks>
		/// If "None" is specified, the default .NET encoding method will be
		/// used to store this value: "ASCII".
		/// </remarks>
		internal Encoding _encoding;
		/// <summary>
		/// The .NET Encoding to use to store this data element.
		/// </summary>
		public Encoding Encoding{get{return _encoding;}}

		/// <summary>
		/// The Character set to use when converting the value into
		/// usable data.
		/// </summary>
		public MarshallingCharSet CharacterSet;

		/// <summary>
		/// The Code Page set to use when converting the value into
		/// usable data.  If <c>Advanced.CharacterSet</c> property is
		/// <b>Ansi</b>, this property is ignored.
		/// </summary>
		public string CodePageName;

		/// <summary>
		/// Character that should be used to initialize this value (called when
		/// C3Util.MarshalDataToStruct is called.
		/// </summary>
		public string InitializationChar;

		/// <summary>
		/// 
		/// Whether or not this element should be initialized when calling 
		/// C3Util.MarshalDataToStruct for a Structure object.  
		/// Default=true
		/// 
		/// </summary>
		public bool InitializeStructure;

		/// <summary>
		/// Number of bytes used by a single character in the selected
		/// encoding.
		/// </summary>
		internal int _stringsizeinbytes=1;

		/// <summary>
		/// The constructor.
		/// </summary>
		public AdvancedMarshalAsAttribute()
		{
			this.InitializationChar = string.Empty;
			this.InitializeStructure = true;
			this.CharacterSet = MarshallingCharSet.None;
			// CodePageName is only read for EBCDIC.
			this.CodePageName = "ebcdic-cp-us";
			// Named arguments on an attribute are assigned after this constructor runs, so the
			// encoding stays ASCII until SetEncoding is called again.
			this.SetEncoding();
		}

		/// <summary>
		/// Call again after changing CharacterSet or CodePageName. It also sets _stringsizeinbytes
		/// from the byte length of one space, for example 1 for ASCII and 2 for Unicode.
		/// </summary>
		internal void SetEncoding()
		{
			switch(this.CharacterSet)
			{
				case MarshallingCharSet.Ansi:
					_encoding = System.Text.Encoding.ASCII;
					break;
				case MarshallingCharSet.EBCDIC:
					// A null or empty code page name falls back to "ebcdic-cp-us"; an unknown name
					// makes GetEncoding throw.
					_encoding = System.Text.Encoding.GetEncoding(string.IsNullOrEmpty(CodePageName) ? "ebcdic-cp-us" : CodePageName);
					break;
				case MarshallingCharSet.Unicode:
					_encoding = System.Text.Encoding.Unicode;
					break;
				case MarshallingCharSet.None:
					_encoding = System.Text.Encoding.ASCII;
					break;
				default:
					_encoding = System.Text.Encoding.Default;
					break;
			}

			// Determine the size of a single character
			byte[] bytes = _encoding.GetBytes(" ");

			// For DBCS or unicode, this may be more than one byte.
			_stringsizeinbytes = bytes.Length;
		}
	}
}
