using System;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Gets or sets the compony name for the plug-in.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
	public class C3PlugInCompanyAttribute : Attribute
	{ // C3PlugInCompanyAttribute (class definition)...
		#region Fields (C3PlugInCompanyAttribute)
		/// <summary>
		/// Stored as passed, null included. C3PlugInDescriptor copies it into its CompanyName, and
		/// only one is allowed per class.
		/// </summary>
		private string _companyname;
		#endregion

		#region Properties (C3PlugInCompanyAttribute)

		/// <summary>
		/// Gets the Company Name as passed to this attribute on its Constructor.
		/// </summary>
		public string CompanyName 
		{ // CompanyName (Property)...
			get{ return this._companyname; }
		} // CompanyName (Property)...
		#endregion

		/// <summary>
		/// Gets or sets the developer and/or the owner of the plug-in.
		/// </summary>
		public C3PlugInCompanyAttribute(string CompanyName)
		{ // constructor...
			this._companyname=CompanyName;			
		} // constructor...
	} // C3PlugInCompanyAttribute (class definition)...
} // RENMETIX.Common.PlugIns...
