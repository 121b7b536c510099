/*
 * Reads a loaded assembly's version, location, title, description, file version and optional
 * plug-in image once, at construction, and exposes them through read-only properties. A failure
 * while reading is logged through the trace session and not rethrown, so the object is still
 * built. The finally block then fills in whatever was not read.
 */
using System;
using System.Drawing;
using System.Reflection;

using RENMETIX.Diagnostics;

namespace RENMETIX.Common.PlugIns
{
	/// <summary>
	/// 
	/// Summary description for C3PlugInAssemblyDescriptor.
	/// 
	/// </summary>
	public class C3PlugInAssemblyDescriptor
	{
		private string _description;
		private string _title;
		private string _version;
		private string _fileversion;
		
		private System.String _location;
		
		/// <summary>
		/// Left null when the assembly has no C3PlugInImageAttribute or reading it fails; being
		/// internal, it can still be set from elsewhere in this assembly.
		/// </summary>
		internal System.Drawing.Bitmap _image;
		
		public string Title
		{
			get{return _title;}
		}

		public Bitmap Image
		{
			get{return _image;}
		}

		public string Description
		{
			get{return _description;}
		}

		public string Version
		{
			get{return _version;}
		}

		public string FileVersion
		{
			get{return _fileversion;}
		}

		public string Location
		{
			get{return _location;}
		}

		public C3PlugInAssemblyDescriptor(Assembly assembly)
		{
			// Reused for each attribute lookup; only the first attribute of each kind is read.
			object[] atts = null;
			try				
			{								
				
				this._version = assembly.GetName().Version.ToString();
				this._location = assembly.Location;
				
				atts = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute),false);
				if (atts.Length > 0)
				{
					this._title = ((AssemblyTitleAttribute)atts[0]).Title;
				}

				atts = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute),false);
				if (atts.Length > 0)
				{
					this._description = ((AssemblyDescriptionAttribute)atts[0]).Description;
				}

				atts = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute),false);
				if (atts.Length > 0)
				{
					this._fileversion = ((AssemblyFileVersionAttribute)atts[0]).Version;
				}

				atts = assembly.GetCustomAttributes(typeof(C3PlugInImageAttribute),false);
				if (atts.Length > 0)
				{
					C3PlugInImageAttribute pia = (C3PlugInImageAttribute)atts[0];

					// When the attribute names no type, the runtime type of the assembly object
					// itself is passed to GetImage.
					if (pia.Type == null)
						this._image = (Bitmap)pia.GetImage(assembly.GetType());
					else
						this._image = (Bitmap)pia.GetImage(pia.Type);
				}
			}
			catch (Exception e)
			{
				C3Trace.Trace.LogException(e);
			}
			finally
			{
				// We want the description NOT to be null for database and diagnostic reasons,
				// also when reading an attribute or the image failed.
				if (this._description == null)
					this._description = string.Empty;
				if (this._title == null)
					this._title = string.Empty;
				// Runs after the null check above, so a missing or empty title falls back to the
				// assembly's full name.
				if (this._title == string.Empty)
					this._title = assembly.FullName;
				// A missing or empty file version falls back to the assembly version string read
				// at the start of the try block.
				if (string.IsNullOrEmpty(this._fileversion))
					this._fileversion = this._version;
			}
		}


		private void ExtractAttributesFromMetaData(Type type, Assembly assembly)
		{
		}
	}
}
