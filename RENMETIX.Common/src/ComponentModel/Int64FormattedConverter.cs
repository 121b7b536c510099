/*
 * Converts Int64 values to and from text. Outgoing text is reformatted with the format string of a
 * FormattedConverterFormatStringAttribute on the converted property, and commas are stripped from
 * incoming text before it is parsed.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace RENMETIX.Common.ComponentModel {
  public class Int64FormattedConverter : Int64Converter {
    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
      string result = (string)base.ConvertTo(context, culture, value, destinationType);
      if (context == null || context.Instance       == null) {
        return result;
      }
      FormattedConverterFormatStringAttribute attribute = (FormattedConverterFormatStringAttribute)context.PropertyDescriptor.Attributes[typeof(FormattedConverterFormatStringAttribute)];
      if (attribute == null) {
        return result;
      }
      // The base text is parsed back to Int64 and reformatted. For example, format "N0" under an
      // en-US culture turns 1234567 into "1,234,567".
      return Convert.ToInt64(result).ToString(attribute.FormatString);
    }
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
      // Strip Separators
      if (value is string) {
        // Only commas are removed, so "1,234,567" parses as 1234567.
        value=((string)value).Replace(",",string.Empty);
      }
      return base.ConvertFrom(context, culture, value); 
    }
  }
}
