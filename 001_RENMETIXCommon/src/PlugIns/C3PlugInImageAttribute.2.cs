using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// Summary description for C3PlugInImageAttribute.
	/// 
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Class,AllowMultiple=false)] 
	public class C3PlugInImageAttribute : System.ComponentModel.DescriptionAttribute
	{
		public C3PlugInImageAttribute(string ResourceName, Type type):base(ResourceName)
		{
			_type=type;
		}

		public Image GetImage(Type type)
		{
			Assembly assembly = type.Assembly;
			
			System.IO.Stream s = assembly.GetManifestResourceStream(this.Description);
			
			Image i = Image.FromStream(s);
			
			s.Close();

			return i;

		}

		public string ResourceName
		{
			get{return Description;}
		}

		private Type _type;
		public Type Type
		{
			get{return _type;}
		}
	}
}
