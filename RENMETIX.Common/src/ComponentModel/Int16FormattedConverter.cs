/*
 * Formats Int16 property values for display with the format string from the property's
 * FormattedConverterFormatStringAttribute, and parses such text back after removing commas.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace RENMETIX.Common.ComponentModel
{
	public class Int16FormattedConverter : Int16Converter 
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,
			object value, Type destinationType)
		{
			string sResult;

			sResult = (string)base.ConvertTo(context, culture, value, destinationType);

			// Without a context and instance there is no property to read the attribute from, so
			// the base text is returned unformatted.
			if (context == null || context.Instance == null)
				return sResult;

			FormattedConverterFormatStringAttribute attribute=
				(FormattedConverterFormatStringAttribute)
				context.PropertyDescriptor.Attributes[typeof(FormattedConverterFormatStringAttribute)];

			if (attribute == null)
				return sResult;
			else
				return Convert.ToInt16(sResult).ToString(attribute.FormatString);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Removes grouping commas a format may add, so "1,234" reaches the base parser as
			// "1234".
			if (value is string)
				value = ((string)value).Replace(",", "");
			
			return base.ConvertFrom(context, culture, value);

		}
	}
}
