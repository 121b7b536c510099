using System;
using System.Collections;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Summary description for C3PlugInDescriptor.
	/// </summary>
	public class C3PlugInDescriptor
	{ // C3PlugInDescriptor (class definition)...
		// Related Objects...
		Type _type;
		C3PlugInAssemblyDescriptor _assemblydescriptor;

		// Plug-In Attributes...
		string _company;
		/// <summary>
		/// Stays true unless a C3PlugInAllowMultipleInstancesAttribute says otherwise.
		/// </summary>
		bool _allowmultipleinstances = true;
		string _description;
		System.Drawing.Bitmap _image;
		/// <summary>
		/// Developers and ProductFamilies return these lists by reference, so callers can change
		/// them.
		/// </summary>
		ArrayList _developers = new ArrayList();
		ArrayList _productFamilies = new ArrayList();
		string _title;
		string _titleUI;
		string _version;
		/// <summary>
		/// Stays 0 when the type has no C3PlugInSortIndexAttribute.
		/// </summary>
		int	_sortindex = 0;


		#region Properties
		public Type Type
		{ // Type (Property)...
			get{ return this._type; }
		} // Type (Property)...


		public C3PlugInAssemblyDescriptor AssemblyDescriptor
		{ // AssemblyDescriptor (Property)...
			get{ return this._assemblydescriptor; }
		} // AssemblyDescriptor (Property)...

		public bool AllowMultipleInstances
		{ // AllowMultipleInstances (Property)...
			get{ return this._allowmultipleinstances; }
		} // AllowMultipleInstances (Property)...


		public string CompanyName
		{ // CompanyName (Property)...
			get{ return this._company; }
		} // CompanyName (Property)...


		/// <summary>
		/// Gets the description of the plug-in specified in the metadata of the base type.
		/// </summary>
		public string Description
		{ // Description (Property)...
			get{ return this._description; }
		} // Description (Property)...


		/// <summary>
		/// Gets the image of the plug-in specified in the metadata of the base type.
		/// </summary>
		public System.Drawing.Bitmap Image
		{ // Image (Property)...
			get{ return this._image; }
		} // Image (Property)...


		/// <summary>
		/// Gets the product families of the plug-in specified in the metadata of the base type.
		/// </summary>
		public ArrayList ProductFamilies
		{ // ProductFamilies (Property)...
			get{ return this._productFamilies; }
		} // ProductFamilies (Property)...


		/// <summary>
		/// Gets the developer of the plug-in specified in the metadata of the base type.
		/// </summary>
		public ArrayList Developers
		{ // Developers (Property)...
			get{ return this._developers; }
		} // Developers (Property)...


		/// <summary>
		/// Gets the name of the plug-in specified in the metadata of the base type.
		/// </summary>
		public string Title
		{ // Title (Property)...
			get{ return this._title; }
		} // Title (Property)...


		/// <summary>
		/// Gets the name of the plug-in specified in the metadata of the base type, this should be what is displayed on the user interface.
		/// </summary>
		public string TitleUI
		{ // TitleUI (Property)...
			get{ return this._titleUI; }
		} // TitleUI (Property)...


		/// <summary>
		/// Gets the suggested sort order.
		/// </summary>
		public int SortIndex
		{ // SortIndex (Property)...
			get{ return this._sortindex; }
		} // SortIndex (Property)...


		/// <summary>
		/// Gets the version of the plug-in specified in the metadata of the base type.
		/// </summary>
		public string Version
		{ // Version (Property)...
			get{ return this._version; }
		} // Version (Property)...
		#endregion


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">The System.Type of the base class contrived by this descriptor</param>
		/// <param name="assemblydescriptor">The assembly in which this type is located</param>
		public C3PlugInDescriptor(Type type, C3PlugInAssemblyDescriptor assemblydescriptor)
		{ // constructor...
			try
			{ //try
				this._type = type;
				this._assemblydescriptor = assemblydescriptor;
				// Type and assembly descriptor are stored first, so they remain set even if
				// extraction fails. Any exception from the constructor is discarded.
				this.ExtractAttributesFromMetaData(type);
			} // try
			catch(Exception) { }
		} // constructor...


		/// <summary>
		/// This method is responsible for extracting attribute values from the contents of various C3PlugInAttributes
		/// </summary>
		/// <param name="type">The type of the base class that desribes the plug-in</param>
		private void ExtractAttributesFromMetaData(Type type)
		{ // ExtractAttributesFromMetaData (Method)...
			// An exception stops extraction at that point and skips the fallbacks below. It is
			// only written to Trace, so Title can remain null.
			try
			{ // try...
				// Every attribute is optional, and a missing one leaves its field at the default.
				C3PlugInAttributeReader attributereader = new C3PlugInAttributeReader(type);
				if(attributereader != null)
				{ // if...			
					C3PlugInCompanyAttribute companyAttribute = attributereader.GetPlugInCompanyAttribute(); 
					if(companyAttribute != null) { this._company = companyAttribute.CompanyName; }

					C3PlugInAllowMultipleInstancesAttribute allowmultipleinstancesAttribute = attributereader.GetPlugInAllowMultipleInstancesAttribute();
					if(allowmultipleinstancesAttribute != null){ this._allowmultipleinstances = allowmultipleinstancesAttribute.AllowMultipleInstances; }

					C3PlugInDescriptionAttribute descriptionAttribute = attributereader.GetPlugInDescriptionAttribute();
					if(descriptionAttribute != null) { this._description = descriptionAttribute.Description; }
				
					C3PlugInDeveloperAttribute[] developerAttributes = attributereader.GetPlugInDeveloperAttributes();
					if(developerAttributes != null)
					{ // if...
						foreach(C3PlugInDeveloperAttribute developerAttribute in developerAttributes){ this._developers.Add(developerAttribute.Name); }
					} // if...

					C3PlugInImageAttribute imageAttribute = attributereader.GetPlugInImageAttribute();
					if(imageAttribute != null)
					{ // if...
						this._image = (System.Drawing.Bitmap)imageAttribute.GetImage(type);
						// The first plug-in that has an image also gives the assembly descriptor
						// its image, unless that descriptor already has one. A null assembly
						// descriptor ends extraction here.
						if(this._assemblydescriptor.Image == null) { this._assemblydescriptor._image = (System.Drawing.Bitmap)imageAttribute.GetImage(type); }
					} // if...

					C3PlugInProductFamilyMemberAttribute[] productfamilyAttributes = attributereader.GetPlugInProductFamilyMemberAttributes();
					if(productfamilyAttributes != null)
					{ // if...
						foreach(C3PlugInProductFamilyMemberAttribute productfamilyAttribute in productfamilyAttributes){ this._productFamilies.Add(productfamilyAttribute.ProductFamily); }
					} // if...

					C3PlugInTitleAttribute titleAttribute = attributereader.GetPlugInTitleAttribute();
					if(titleAttribute != null) { this._title = titleAttribute.Title; }

					C3PlugInTitleUIAttribute titleuiAttribute = attributereader.GetPlugInTitleUIAttribute();
					if(titleuiAttribute != null) { this._titleUI = titleuiAttribute.Title; }

					C3PlugInSortIndexAttribute sortIndexAttribute = attributereader.GetPlugInSortIndexAttribute();
					if(sortIndexAttribute != null) { this._sortindex = sortIndexAttribute.SortIndex; }

					C3PlugInVersionAttribute versionAttribute = attributereader.GetPlugInVersionAttribute();
					if(versionAttribute != null) { this._version = versionAttribute.Version; }
				} // if...

				// A missing or empty title becomes the type's full name, e.g.
				// "MyPlugIns.Exporter". A missing or empty TitleUI copies the title.
				if(this._title == null) { this._title = string.Empty;  }
				if(this._title == string.Empty) { this._title = type.FullName; }				
				if(this._titleUI == null) { this._titleUI = string.Empty;  }
				if(this._titleUI == string.Empty) { this._titleUI = this._title; }				
				if(this._version == null) { this._version = type.Assembly.GetName().Version.ToString(); }			
			} // try...
			catch(Exception ex) { System.Diagnostics.Trace.WriteLine(ex); }
		} // ExtractAttributesFromMetaData (Method)...
	} // C3PlugInDescriptor (class definition)...
} // RENMETIX.Common.PlugIns...
