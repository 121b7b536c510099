using System;
using System.Collections;
using System.Xml;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;

using Microsoft.Win32;

using RENMETIX.Common;
using RENMETIX.Diagnostics;
using RENMETIX.Common.PlugIns;
using RENMETIX.Common.Xml;
using RENMETIX.Common.InteropServices;


namespace RENMETIX.Common
{
	#region Setting

	/// <summary>
	/// 
	/// An individual value setting class that can be used to read and write
	/// settings in an array format to a persisted store.
	/// 
	/// </summary>
	[TypeConverterAttribute(typeof(Setting.C3SettingTypeConverter))] 
	[Serializable]
	public class Setting : ICustomTypeDescriptor, ICloneable
	{
		/// <summary>
		/// 
		/// Summary description for C3SettingTypeConverter.
		/// 
		/// </summary>
		public class C3SettingTypeConverter : System.ComponentModel.ExpandableObjectConverter
		{

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				if (sourceType == typeof(string))
				{
					return true;
				}
				return base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
			{
				if (value is string)
				{
					string[] v = ((string)value).Split(new char[] {'|'});
					Setting s = new Setting();
					s.Index = System.Convert.ToInt32(v[0]);
					s.Value=v[1];
					return s;
				}
				return base.ConvertFrom(context, culture, value);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(string))
				{
					return ((Setting)value).Index.ToString() + "|" + ((Setting)value).Value;
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		/// <summary>
		/// 
		/// A constructor for creating a setting object that contains a key and
		/// a value.
		/// 
		/// </summary>
		/// <param name="index">The Index parameter is the subordinate grouping under
		/// a key-value grouping.  It starts wih 1.
		/// </param>
		/// <param name="value">The value of the setting is the actual value assigned to
		/// the setting.
		/// </param>
		public Setting(Int32 index, String value)
		{
			this._index = index;
			this._value = value;
		}

		/// <summary>
		/// 
		/// This constructor can be used to create a setting object with an index and an empty value.
		/// 
		/// </summary>
		/// <param name="index">The Index parameter is the subordinate grouping under
		/// a key-value grouping.  It starts wih 1.
		/// </param>
		public Setting(Int32 index)
		{
			this._index = index;
			this._value = null;				
		}

		public Setting()
		{
			this._index = 0;
			this._value = null;				
		}

		/// <summary>
		/// This is used to determine if the setting has a value parameter tag
		/// or not for purposes of serializing it to XML.
		/// </summary>
		internal bool valueparmtag=true;

		private System.String _value;
		/// <summary>
		/// 
		/// Value stored under the index.
		/// 
		/// </summary>
		public System.String Value
		{
			get{return _value;}
			
			set{_value = value;}
		}

		private long _valueLong;
		/// <summary>
		/// 
		/// Value stored under the index base
		/// 
		/// </summary>
		public long ValueLong
		{
			get{return _valueLong;}
			
			set{_valueLong = value;}
		}


		private System.Int32 _index;
		/// <summary>
		/// 
		/// Return/Set the index under the key for which to return the object
		/// Set the index offset for which to save the object.
		/// 
		/// </summary>
		/// <remarks>[C3NET: Managed::Microsoft::.NET::Int32][C3NET: ArgumentException]</remarks>
		public System.Int32 Index
		{
			get{return _index;}
			set
			{
				if (value < 0)
				{
					throw new ArgumentException("MustBeGreaterThanOrEqualTo0", "Index");
				}
				_index = value;
			}
		}

		/// <summary>
		/// 
		/// Description of the setting.
		/// 
		/// </summary>
		private System.String _description;
		public System.String Description
		{
			get{return _description;}
			set{_description=value;}
		}

		/// <summary>
		/// 
		/// Not Supported in ValuesSettings. Used by DataSetting Object.
		/// 
		/// </summary>
		private System.String _datatypename;
		public System.String DataTypeName
		{
			get{return _datatypename;}
			set{_datatypename=value;}
		}

		/// <summary>
		/// 
		/// Not Supported in ValuesSettings. Used by XmlSetting Object.
		/// 
		/// </summary>
		private System.Xml.XmlNode _xmlnode;
		public System.Xml.XmlNode XmlNode
		{
			get{return _xmlnode;}
			set{_xmlnode=value;}
		}
				
		private SAVE_MODE _savemode;
		/// <summary>
		/// 
		/// Mode in which this setting is saved.
		/// 
		/// </summary>
		public SAVE_MODE SaveMode
		{
			get{return _savemode;}
			set{_savemode=value;}
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}


		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}
	
		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		// Return the getter code as a string.
		private string GetGetterCode(PropertyDescriptor prop_desc)
		{
			// See if there is an attribute.
			foreach(Attribute attrib in prop_desc.Attributes)
			{
				if (attrib.GetType() == typeof(GetGetterCodeAttribute))
				{
					// Return the getter code.
					GetterCodeAttribute attr = (Attribute.GetCustomAttribute(prop_desc.ComponentType.GetProperty(prop_desc.Name), typeof(GetterCodeAttribute)) as GetterCodeAttribute);
					return attr.GetterCode;
				}
			}

			switch (prop_desc.Name)
			{
				case "Value":
					return (this.Value);
				case "Index": 
					return (this.Index.ToString());
				default:
					return "(unknown getter)";
			}
		}

		// Return the Setter code as a string.
		private string GetSetterCode(PropertyDescriptor prop_desc)
		{
			// See if there is an attribute.
			foreach(Attribute attrib in prop_desc.Attributes)
			{
				if (attrib.GetType() == typeof(GetSetterCodeAttribute))
				{
					// Return the setter code.
					SetterCodeAttribute attr = (Attribute.GetCustomAttribute(prop_desc.ComponentType.GetProperty(prop_desc.Name), typeof(SetterCodeAttribute)) as SetterCodeAttribute);
					return attr.SetterCode;
				}
			}

			switch (prop_desc.Name)
			{
				case "Value":
					return(this.Value);
				case "Index": 
					return (this.Index.ToString());
				default:
					return("(unknown setter)");
			}
		}

		#region TypeDescriptor Interface Implementation
		public string GetComponentName()
		{
			return (TypeDescriptor.GetComponentName(this, true));
		}

		public object GetEditor(Type editorBaseType)
		{
			return(TypeDescriptor.GetEditor(this, editorBaseType, true));
		}

		public EventDescriptorCollection GetEvents()
		{
			return (TypeDescriptor.GetEvents(this, true));
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return (TypeDescriptor.GetDefaultProperty(this, true));
		}

		public TypeConverter GetConverter()
		{
			// Create a new type converter.
			return (new C3SettingTypeConverter());
		}

		public object GetPropertyOwner(System.ComponentModel.PropertyDescriptor pd)
		{	
			return(this);
		}
		
		public EventDescriptorCollection GetEvents(System.Attribute[] attributes)
		{
			return (TypeDescriptor.GetEvents(this, attributes, true));
		}
	
		public EventDescriptor GetDefaultEvent()
		{
			return (TypeDescriptor.GetDefaultEvent(this, true));
		}
		
		/// <summary>
		/// Returns collection of properties for the setting class.
		/// </summary>
		/// <param name="attributes">Not supported by this custom type descriptor.</param>
		/// <returns></returns>
		public PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
		{		
			// Return all properties with their settings.
			// Create a collection object to hold property descriptors.
			PropertyDescriptorCollection pd_coll = new PropertyDescriptorCollection(null);
	
			// Properties.
			foreach(PropertyDescriptor pd in TypeDescriptor.GetProperties(this, true))
			{
				pd_coll.Add(new CustomPropertyDescriptor(pd, this));
			}
		
			return pd_coll;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}
		#endregion
	}
	#endregion

	#region SettingsCollection
	/// <summary>
	/// 
	/// A class (or inherited class) to store Setting objects.
	/// If loaded from a source, the _source value should be set to a value
	/// other than NULL.
	/// 
	/// When inheriting from this class, the settings must be copied back into
	/// the inherited class.
	/// 
	/// </summary>
	[TypeConverterAttribute(typeof(ArrayConverter))] 
	[Serializable]
	public partial class SettingsCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// 
		/// This constructor is used when no source data is populated for the
		/// strSourceData collection.
		/// 
		/// </summary>
		public SettingsCollection()
		{
		}

		/// <summary>
		/// This is the key index of the settings as defined by persistor.
		/// </summary>
		public int Index;
		/// <summary>
		/// Specifies whether this settings object was loaded from the registry.
		/// </summary>
		public bool LoadedFromWin32Registry;
		/// <summary>
		/// SubKeys defined under this Index (in which arrays are defined).
		/// </summary>
		public System.Collections.Generic.List<String> SubKeys = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Specifies whether this Setting has changed from what it was when it was
		/// loaded.
		/// </summary>
		public bool Changed;
		/// <summary>
		/// Specifies whether changes to this array should be saved when the
		/// SettingsChanged object is saved.
		/// </summary>
		public bool IgnoreChanges;
		/// <summary>
		/// A register location at which to begin the storage of the values in the
		/// array.
		/// </summary>
		public int RegistryLocation;
		/// <summary>
		/// Sets whether this setting is a primary key.
		/// </summary>
		public bool PrimaryKey;


		/// <summary>
		/// The file source name to pull data from.
		/// </summary>
		internal System.String _source = null;

		/// <summary>
		/// 
		/// Returns flag denoting if source document exists for this strSourceData collection.
		/// Used to store values passed by the host in a universal format.
		/// 
		/// </summary>
		public bool HasSourceDoc
		{
			get{return (_source != null);}
		}

		/// <summary>
		/// 
		/// Adds a Setting object with its index and value properties to our
		/// instance's input collection.
		/// 
		/// </summary>
		/// <param name="value">A setting object containing the index and value
		/// you wish to add to the collection.
		/// </param>
		public System.Int32 Add(Setting value)
		{
			return base.List.Add(value);
		}

		/// <summary>
		/// 
		/// Returns true if passed value exists in the collection.
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public System.Boolean Contains(Setting value)
		{
			return this.List.Contains(value);
		}

		/// <summary>
		/// 
		/// Copies the settings from the old settings collection to this collection
		/// and determines the changed settings.
		/// 
		/// </summary>
		/// <param name="oldsettings"></param>
		public void CopyToMe(SettingsCollection oldsettings)
		{
			if (this.HasSourceDoc)
			{
				foreach(Setting setting in this.List)
				{
					setting.Value = oldsettings[setting.Index].XmlNode.Value;
					setting.XmlNode = oldsettings[setting.Index].XmlNode;
				}
			}
			else
			{
				foreach(Setting setting in this.List)
				{
					Setting oldsetting;

					if (oldsettings[setting.Index] == null)
						continue;

					oldsetting = oldsettings[setting.Index];

					if (setting.Value == null)
						setting.Value = string.Empty;

					if (oldsetting.Value == null)
						oldsetting.Value = string.Empty;

					if (!oldsettings[setting.Index].Value.Equals(setting.Value))
					{
						this.Changed = true;
						setting.SaveMode = SAVE_MODE.REPLACE;
					}
					else
					{
						setting.SaveMode = oldsetting.SaveMode;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// Copies an instance of settings collection from the source passed.
		/// 
		/// </summary>
		/// <param name="settings"></param>
		/// <returns></returns>
		public System.Boolean CopyInstance(SettingsCollection settings)
		{
			this._source=settings._source; 
			this.Index=settings.Index;
			this.LoadedFromWin32Registry=settings.LoadedFromWin32Registry;
			this.Changed=settings.Changed;
			this.IgnoreChanges=settings.IgnoreChanges;
			this.RegistryLocation=settings.RegistryLocation;
			this.SubKeys=settings.SubKeys;
			this.PrimaryKey = settings.PrimaryKey;
			return true;
		}

		public void UpdateRelatedObject(object oupdate)
		{
			if (oupdate == null)
				return;

			if (string.Compare(oupdate.GetType().ToString(),this.GetType().ToString(),true) != 0)
			{
				C3Exception ce = new C3Exception(SettingsCollection.Msgs.USETOOBJECT, this.ToString(), oupdate.ToString());
                throw ce;
			}

			SettingsCollection t = (SettingsCollection)oupdate;
			foreach(Setting sfrom in this)
			{
				if (t[sfrom.Index] != null)
				{
					Setting tto = t[sfrom.Index];
					tto.Value = sfrom.Value;
					tto.Description = sfrom.Description;
					tto.DataTypeName = sfrom.DataTypeName;
					tto.SaveMode = sfrom.SaveMode;
				}
			}
		}
	}


	#endregion

	#region DataSettingsCollection

	/// <summary>
	/// 
	/// Summary description for DataSettingsCollection.
	/// 
	/// </summary>
	[TypeConverterAttribute(typeof(ArrayConverter))] 
	[Serializable]
	public partial class DataSettingsCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// 
		/// This constructor is used when no source data is populated for the
		/// strSourceData collection.
		/// 
		/// </summary>
		public DataSettingsCollection()
		{
		}

		/// <summary>
		/// This is the key index of the settings as defined by persistor.
		/// </summary>
		public int Index;
		/// <summary>
		/// Specifies whether this settings object was loaded from the registry.
		/// </summary>
		public bool LoadedFromWin32Registry;
		/// <summary>
		/// SubKeys defined under this Index (in which arrays are defined).
		/// </summary>
		public System.Collections.Generic.List<String> SubKeys = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Specifies whether this DataSetting has changed from what it was when it was
		/// loaded.
		/// </summary>
		public bool Changed;
		/// <summary>
		/// Specifies whether changes to this array should be saved when the
		/// SettingsChanged object is saved.
		/// </summary>
		public bool IgnoreChanges;
		/// <summary>
		/// A register location at which to begin the storage of the values in the
		/// array.
		/// </summary>
		public int RegistryLocation; 

		/// <summary>
		/// 
		/// The file source name to pull data from.
		/// 
		/// </summary>
		internal System.String _source = null;

		/// <summary>
		/// 
		/// Returns flag denoting if source document exists for this strSourceData collection.
		/// Used to store values passed by the host in a universal format.
		/// 
		/// </summary>
		public bool HasSourceDoc
		{
			get{return (_source != null);}
		}

		/// <summary>
		/// 
		/// Adds a DataSetting object with its index and value properties to our instance's input collection.
		/// 
		/// </summary>
		/// <param name="value">A DataSetting object containing the index and value you wish to add 
		/// to the collection.</param>
		public System.Int32 Add(Setting value)
		{
			return base.List.Add(value);
		}

		/// <summary>
		/// 
		/// Returns true if passed value exists in the collection.
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public System.Boolean Contains(Setting value)
		{
			return this.List.Contains(value);
		}

		/// <summary>
		/// 
		/// Copies the settings from the old settings collection to this collection
		/// and determines the changed settings.
		/// 
		/// </summary>
		/// <param name="oldsettings"></param>
		public void CopyToMe(DataSettingsCollection oldsettings)
		{
			if (this.HasSourceDoc)
			{
				foreach(Setting setting in this.List)
				{
					setting.Value = oldsettings[setting.Index].XmlNode.Value;
					setting.XmlNode = oldsettings[setting.Index].XmlNode;
				}
			}
			else
			{
				foreach(Setting setting in this.List)
				{
					Setting oldsetting;

					if (oldsettings[setting.Index] == null)
						continue;

					oldsetting = oldsettings[setting.Index];

					if (setting.Value == null)
						setting.Value = string.Empty;

					if (oldsetting.Value == null)
						oldsetting.Value = string.Empty;

					if (!oldsettings[setting.Index].Value.Equals(setting.Value))
					{
						this.Changed = true;
						setting.SaveMode = SAVE_MODE.REPLACE;
					}
					else
					{
						setting.SaveMode = oldsetting.SaveMode;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// Copies an instance of settings collection from the source passed.
		/// 
		/// </summary>
		/// <param name="settings"></param>
		/// <returns></returns>
		public System.Boolean CopyInstance(DataSettingsCollection settings)
		{
			this._source=settings._source; 
			this.Index=settings.Index;
			this.LoadedFromWin32Registry=settings.LoadedFromWin32Registry;
			this.Changed=settings.Changed;
			this.IgnoreChanges=settings.IgnoreChanges;
			this.RegistryLocation=settings.RegistryLocation;
			this.SubKeys=settings.SubKeys;
			return true;
		}

		public void UpdateRelatedObject(object oupdate)
		{
			if (oupdate == null)
				return;

			if (string.Compare(oupdate.GetType().ToString(),this.GetType().ToString(),true) != 0)
			{
				C3Exception ce = new C3Exception(SettingsCollection.Msgs.USETOOBJECT, this.ToString(), oupdate.ToString());
				throw ce;
			}

			DataSettingsCollection t = (DataSettingsCollection)oupdate;
			foreach(Setting sfrom in this)
			{
				if (t[sfrom.Index] != null)
				{
					Setting tto = t[sfrom.Index];
					tto.Value = sfrom.Value;
					tto.Description = sfrom.Description;
					tto.DataTypeName = sfrom.DataTypeName;
					tto.SaveMode = sfrom.SaveMode;
				}
			}
		}
	}


	#endregion
}
