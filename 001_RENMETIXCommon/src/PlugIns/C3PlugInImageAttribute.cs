using System;
using System.Drawing;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// Gets or sets the image for the plug-in.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly|AttributeTargets.Class, AllowMultiple=false)]
	public class C3PlugInImageAttribute : System.Drawing.ToolboxBitmapAttribute
	{ // C3PlugInImageAttribute (class definition)...
		/// <summary>
		/// Only the fields that match the constructor used are filled. The others stay null or
		/// empty.
		/// </summary>
		private	Type _type;
		private	string	_resourcename=string.Empty;
		private	string	_imagefile=string.Empty;

		#region Properties (C3PlugInImageAttribute)
		/// <summary>
		/// Gets the type of the target as passed to this attribute on the Constructor.
		/// </summary>
		public Type Type {
			get { return this._type; } }
		/// <summary>
		/// Gets the embedded resource name as passed to this attribute on the Constructor.
		/// </summary>
		public string ResourceName {
			get { return this._resourcename; } }
		/// <summary>
		/// Gets the image file name (full path) as passed to this attribute on the Constructor.
		/// </summary>
		public string ImageFile {
			get { return this._imagefile; } }
		#endregion		

		/// <summary>
		/// Gets or sets the image for the plug-in reading from an image file located on the local file system.
		/// </summary>
		public C3PlugInImageAttribute(string ImageFile)
			: base(ImageFile)
		{ // constructor...
			// ToolboxBitmapAttribute loads the bitmap from this file path.
			this._imagefile=ImageFile;
		} // constructor...


		/// <summary>
		/// Gets or sets the image for the plug-in reading from a resource embededed within a particular assembly.
		/// </summary>
		public C3PlugInImageAttribute(Type type)
			: base(type)
		{ // constructor...
			// ToolboxBitmapAttribute looks for an embedded bitmap named after the type in that
			// type's assembly. ResourceName stays empty.
			this._type=type;	
		} // constructor...


		/// <summary>
		/// Gets or sets the image for the plug-in reading from a resource embededed within a particular assembly.
		/// </summary>
		public C3PlugInImageAttribute(Type type, string resourcename)
			: base(type, resourcename)
		{ // constructor...
			// Reads the named embedded resource from the assembly that contains type.
			this._type=type;
			this._resourcename=resourcename;
		} // constructor...
	} // C3PlugInImageAttribute (class definition)...
} // RENMETIX.Common.PlugIns...
