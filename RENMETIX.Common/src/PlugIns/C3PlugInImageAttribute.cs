using System;
using System.Drawing;
using System.Reflection;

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


		/// <summary>
		/// Gets or sets the image for the plug-in reading from an embedded resource by its full manifest name.
		/// </summary>
		public C3PlugInImageAttribute(string ResourceName, Type type)
			: base(type)
		{
			_type=type;
			_resourcename=ResourceName;
		}

		/// <summary>
		/// Reads the image from the embedded resource of that full name in the type's assembly,
		/// else as ToolboxBitmapAttribute finds it.
		/// </summary>
		public new Image GetImage(Type type)
		{
			Assembly assembly = type.Assembly;
			
			System.IO.Stream s = (this._resourcename.Length == 0 ? null : assembly.GetManifestResourceStream(this._resourcename));
			
			if (s == null) return base.GetImage(type);

			Image i = Image.FromStream(s);
			
			s.Close();

			return i;

		}
	} // C3PlugInImageAttribute (class definition)...
} // RENMETIX.Common.PlugIns...
