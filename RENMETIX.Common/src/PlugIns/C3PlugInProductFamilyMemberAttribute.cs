/*
 * Names a product family that a plug-in class belongs to; AllowMultiple lets one class list
 * several families, each read back through ProductFamily.
 */
using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// Summary description for C3PlugInProductFamilyMemberAttribute.
	/// 
	/// </summary>
	[AttributeUsage(AttributeTargets.Class,AllowMultiple=true)] 
	public class C3PlugInProductFamilyMemberAttribute : Attribute
	{
		private string _productFamily;
		public string ProductFamily 
		{
			get{return _productFamily;}
		}
		
		public C3PlugInProductFamilyMemberAttribute(string ProductFamily)
		{
			_productFamily = ProductFamily;
		}
	}
}
