/*
 * Marks a plug-in class with a description; it only forwards the text to DescriptionAttribute and
 * may appear once per class.
 */
using System;
using System.ComponentModel;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// Summary description for C3PlugInDescriptionAttribute.
	/// 
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Class,AllowMultiple=false)] 
	public class C3PlugInDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		public C3PlugInDescriptionAttribute(string Description):base(Description)
		{
		}
	}
}
