/*
 * Converts Int32 property values to and from text. Output uses the format string from a
 * FormattedConverterFormatStringAttribute on the property, when one is present.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace RENMETIX.Common.ComponentModel
{
	/// <summary>
	/// Summary description for Int32FormattedConverter.
	/// </summary>
	public class Int32FormattedConverter: Int32Converter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{ // ConvertTo (Method)...
			string strvalue = (string)base.ConvertTo(context, culture, value, destinationType);
			// Without a context instance or the attribute, the base converter's text is returned
			// unchanged.
			if(context == null || context.Instance == null) { return strvalue; }
			FormattedConverterFormatStringAttribute attribute = (FormattedConverterFormatStringAttribute)context.PropertyDescriptor.Attributes[typeof(FormattedConverterFormatStringAttribute)];
			if(attribute == null) { return strvalue; }
			// The base text is parsed back to an int and reformatted. For example, 1234567 with
			// "#,##0" gives "1,234,567".
			return Convert.ToInt32(strvalue).ToString(attribute.FormatString);
		}
	
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Commas are removed first, so "1,234,567" parses back to 1234567.
			if(value is string) { value=((string)value).Replace(",", string.Empty); }
			return base.ConvertFrom (context, culture, value);
		}
	}
}
