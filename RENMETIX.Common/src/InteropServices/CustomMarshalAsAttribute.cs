/*
 * Holds marshaling settings as public fields: array and fixed sizes, a size field name, padding
 * characters, flags for MVS numeric layouts, and a charset switch.
 */
using System;
using System.Security.Permissions;

namespace RENMETIX.Common.InteropServices
{
	public sealed class CustomMarshalAsAttribute : Attribute
	{
		public int        ArraySize;
		public int        SizeConst;
		public string        SizeFieldName;

		
		public string      LeftPaddingChar;
		public string      RightPaddingCharIfNotEmpty;

		public bool			IsMvsZonedDecimal;
		public bool			IsMvsHalfWord;
		public bool			IsMvsFullWord;
		public bool			IsMvsDoubleWord;

		public BooleanEx	ConvertCharset;

		/// <summary>
		/// Defaults are zero sizes, empty padding, a null size field name, false word-size flags
		/// and ConvertCharset NotSet.
		/// </summary>
		public CustomMarshalAsAttribute()
		{
			ArraySize=0;
			LeftPaddingChar=string.Empty;
			RightPaddingCharIfNotEmpty=string.Empty;
			SizeConst=0;
			SizeFieldName = null;
			IsMvsHalfWord=false;
			IsMvsFullWord=false;
			IsMvsDoubleWord=false;
			ConvertCharset=BooleanEx.NotSet;
		}
	}
}
