/*
 * Attaches a format string to a property. Int32FormattedConverter looks it up through the property
 * descriptor when turning the value into text.
 */
using System;

namespace RENMETIX.Common.ComponentModel
{
	/// <summary>
	/// Summary description for FormattedConverterFormatStringAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
	public class FormattedConverterFormatStringAttribute: Attribute
	{
		private string _formatstring;

		public FormattedConverterFormatStringAttribute(string formatstring)
		{
			this._formatstring=formatstring;
		}

		public string FormatString { get{ return this._formatstring; } }
	}
}
