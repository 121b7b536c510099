using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Globalization;

using Microsoft.Win32;

using RENMETIX.Diagnostics;

namespace RENMETIX.Common
{
	/// <summary>
	/// Generic class to load and save application settings.
	/// Note: The classic .Net ApplicationSettingsBase is not used to ensure backwards compatibility with files.
	/// </summary>
	public class C3Settings:C3TraceBase
	{
		/// <summary>Defines the data store type</summary>
		public enum DataStoreTypes
		{
			/// <summary>Uses a XML file (stored in the normal file system)</summary>
			XMLFile=0,
			/// <summary>Uses a XML file (stored in the Isolated Storage)</summary>
			IsolatedStorage=1,
			/// <summary>Uses the Windows Registry</summary>
			WindowsRegistry=2
		}

		/// <summary>Defines the error codes</summary>
		private enum ErrorCodes
		{
			STORAGEFILEPATH_REQUIRED=8001,
			ERROR_XML_DOC_SAVE=8002,
			ERROR_XML_DOC_CREATE=8003,
			ERROR_XML_SECTION_CREATE=8004,
			ERROR_XML_KEY_CREATE=8005,
			ERROR_REG_SETVALUE=8006,
			ERROR_REG_NO_SECTION_NAME=8007,
			ERROR_REG_DELETE=8008,
			ERROR_REG_SECTION_NAMES=8009,
			ERROR_REG_SECTION_VALUES=8010,
			FILENAME_REQUIRED=8011,
			UNHANDLED_EXCEPTION=8012
		}
		//===========================================================
		// Defaults and Constants
		//===========================================================
		private const string			NOTFOUND="<<nothing>>";
		private const string			CRYPTOKEY="ENCRYPTION_KEY_PLACEHOLDER";
		private const string			CRYPTOPREFIX="C3Crypto=";
		private const string			MULTI_SZ_DELIMITER="\n";




		private	DataStoreTypes	_datastoretype;
		/// <summary>Gets the data store type.</summary>
		/// <value>Returns the data store type</value>
		public DataStoreTypes DataStoreType
		{
			get{return(_datastoretype);}
		}
		private string _storagefilepath=String.Empty;
		/// <summary>Gets the storage file location (i.e. file name or isolated storage physical file name)</summary>
		/// <value>Returns the storage file location (i.e. file name or isolated storage physical file name)</value>
		public string StorageFilePath
		{
			get{return(_storagefilepath);}
		}
		private RegistryKey _registrykey;
		/// <summary>Relates to the Windows Registry. Gets the defined registry key.</summary>
		/// <value>Returns the registry key defined for Windows Registry storage.</value>
		public RegistryKey RegistryKey
		{
			get{return(_registrykey);}
		}

	    private XmlDocument _xmlDocument;

		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// When called, the Settings are loaded as well as the properties defined
		/// </remarks>
		public C3Settings() : base(C3Trace.Trace)
		{
			//---Initialization
			this.InternalConstructorDataStore(DataStoreTypes.IsolatedStorage,String.Empty);
		}
		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// <para>When called, the Settings are loaded as well as the properties defined</para>
		/// </remarks>
		/// <param name="TraceSession">Defines the Trace Session to use for this class</param>
		public C3Settings(C3TraceSession TraceSession) : base(TraceSession)
		{
			//---Initialization
			this.InternalConstructorDataStore(DataStoreTypes.IsolatedStorage,String.Empty);
		}
		
		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// When called, the Settings are loaded as well as the properties defined
		/// </remarks>
		/// <param name="StorageFilePath">Defines the file path of an XmlFile.</param>
		public C3Settings(string StorageFilePath) : base(C3Trace.Trace)
		{
			//---Initialization
			this.InternalConstructorDataStore(DataStoreTypes.XMLFile,StorageFilePath);
		}
		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// When called, the Settings are loaded as well as the properties defined
		/// </remarks>
		/// <param name="StorageFilePath">Defines the file path of an XmlFile.</param>
		/// <param name="TraceSession">Defines the Trace Session to use for this class</param>
		public C3Settings(string StorageFilePath,C3TraceSession TraceSession) : base(TraceSession)
		{
			//---Initialization
			this.InternalConstructorDataStore(DataStoreTypes.XMLFile,StorageFilePath);
		}
		
		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// <para>When called, the Settings are loaded as well as the properties defined</para>
		/// </remarks>
		/// <param name="SystemFolder">Identifies the system folder to be used by the settings manager as a base for the settings path</param>
		/// <param name="SubFolder">Relative to the above folder, identifies the sub folder to be used by the settings manager as a the location for the settings file</param>
		/// <param name="FileName">A valid file name to store the settings in</param>
		/// <remarks>Note - to provide a power user accessible way of updating the settings (if required) it is recommended that the following file hierarchy is used to create the settings file:</remarks>
		/// <code>
		///		Example of Parameters
		/// 
		///		SystemFolder	<paramref>SpecialFolder.CommonApplicationData</paramref>
		///		SubFolder		<paramref>CompanyName\ProductName\ComponentName</paramref>
		///		FileName		<paramref>Settings.xml</paramref>
		///		
		///		I.e. Defining these parameters 
		///		will produce the Seetings File
		///		
		///		<paramref>C:\Documents And Settings\All Users\Application Data\CompanyName\ProductName\ComponentName\Settings.xml</paramref>
		///		
		///		this location is actually obtained through a wonderful API call:
		///		
		///		SHGetSpecialFolderLocation(CSIDL_LOCAL_APPDATA) or SHGetSpecialFolderLocation(CSIDL_APPDATA)
		/// </code>
		public C3Settings(Environment.SpecialFolder SystemFolder,string SubFolder, string FileName) : base(C3Trace.Trace)
		{
			//---Initialization
			this.InternalConstructorSystemFolder(SystemFolder,SubFolder,FileName);
		}	
		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// <para>When called, the Settings are loaded as well as the properties defined</para>
		/// </remarks>
		/// <param name="SystemFolder">Identifies the system folder to be used by the settings manager as a base for the settings path</param>
		/// <param name="SubFolder">Relative to the above folder, identifies the sub folder to be used by the settings manager as a the location for the settings file</param>
		/// <param name="FileName">A valid file name to store the settings in</param>
		/// <param name="TraceSession">Defines the Trace Session to use for this class</param>
		/// <remarks>Note - to provide a power user accessible way of updating the settings (if required) it is recommended that the following file hierarchy is used to create the settings file:</remarks>
		/// <code>
		///		Example of Parameters
		/// 
		///		SystemFolder	<paramref>SpecialFolder.CommonApplicationData</paramref>
		///		SubFolder		<paramref>CompanyName\ProductName\ComponentName</paramref>
		///		FileName		<paramref>Settings.xml</paramref>
		///		
		///		I.e. Defining these parameters 
		///		will produce the Seetings File
		///		
		///		<paramref>C:\Documents And Settings\All Users\Application Data\CompanyName\ProductName\ComponentName\Settings.xml</paramref>
		///		
		///		this location is actually obtained through a wonderful API call:
		///		
		///		SHGetSpecialFolderLocation(CSIDL_LOCAL_APPDATA) or SHGetSpecialFolderLocation(CSIDL_APPDATA)
		/// </code>
		public C3Settings(Environment.SpecialFolder SystemFolder,string SubFolder, string FileName,C3TraceSession TraceSession) : base(TraceSession)
		{
			//---Initialization
			this.InternalConstructorSystemFolder(SystemFolder,SubFolder,FileName);
		}	
		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// When called, the Settings are loaded as well as the properties defined
		/// </remarks>
		/// <param name="oRegistryKey">A Registry key to be used by the settings class if storage in the windows registry is required. Required only for a DataStoreType of WindowsRegistry</param>
		public C3Settings(RegistryKey oRegistryKey) : base(C3Trace.Trace)
		{
			//---Initialization
			this._registrykey=oRegistryKey;
			// The registry key is stored before the shared setup runs because that path returns
			// early for the registry and never reads it.
			this.InternalConstructorDataStore(C3Settings.DataStoreTypes.WindowsRegistry,null);
		}
		/// <summary>Initialize an object instance. This must be called prior to accessing any of the properties or calling any other methods.</summary>
		/// <remarks>
		/// When called, the Settings are loaded as well as the properties defined
		/// </remarks>
		/// <param name="oRegistryKey">A Registry key to be used by the settings class if storage in the windows registry is required. Required only for a DataStoreType of WindowsRegistry</param>
		/// <param name="TraceSession">Defines the Trace Session to use for this class</param>
		public C3Settings(RegistryKey oRegistryKey,C3TraceSession TraceSession) : base(TraceSession)
		{
			//---Initialization
			this._registrykey=oRegistryKey;
			this.InternalConstructorDataStore(C3Settings.DataStoreTypes.WindowsRegistry,null);
		}
		
		

		private void InternalConstructorSystemFolder(Environment.SpecialFolder SystemFolder,string SubFolder, string FileName)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				//*--------------------------------------
				//* Build the Folder/File Path
				//*--------------------------------------
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Creating new C3Settings Class instance.");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SystemFolder",SystemFolder.ToString());
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SubFolder",SubFolder);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"FileName",FileName);
				}

				//---Null Parameter Check
				if(SubFolder==null)
					SubFolder=String.Empty;
				if(FileName==null)
					FileName=String.Empty;
				
				//=============================================
				//* Store the Data Store Type for later reference
				//=============================================
				this._datastoretype=DataStoreTypes.XMLFile;
				
				//==================================
				//* Check no empty file name defined
				//==================================
				if(FileName.Length==0)
				{
					C3Exception oException=new C3Exception(ErrorCodes.FILENAME_REQUIRED);
					this.Trace.LogException(oException);
					throw(oException);
				}
		
				//----------------------------------
				//---Use the System Folder Path
				//----------------------------------
				string sPath=Environment.GetFolderPath(SystemFolder);
				// GetFolderPath returns an empty string, not null, for folders that do not exist;
				// the temp path is used then.
				if(string.IsNullOrEmpty(sPath))
				{
					sPath=Path.GetTempPath();
				}
				if(sPath.EndsWith(Path.DirectorySeparatorChar.ToString())==false)
					sPath=sPath + Path.DirectorySeparatorChar;

				//----------------------------------
				//---Create the XML File Path
				//---Check doesnt begin with Slash
				//----------------------------------
				if(SubFolder.EndsWith(Path.DirectorySeparatorChar.ToString())==false)
					SubFolder=SubFolder + Path.DirectorySeparatorChar;
				// A leading separator is removed so the subfolder stays under the system folder
				// and does not become a rooted path.
				if(SubFolder.StartsWith(Path.DirectorySeparatorChar.ToString())==true)
					SubFolder=SubFolder.Substring(Path.DirectorySeparatorChar.ToString().Length);
				
				//----------------------------------
				//---Finalize the Path
				//----------------------------------
				sPath=sPath + SubFolder;

				//----------------------------------
				// Create this SubFolder if Necessary
				//----------------------------------
				if(Directory.Exists(sPath)==false)
				{
					// CreateDirectory creates every missing level of the path in one call.
					Directory.CreateDirectory(sPath);
				}

				//----------------------------------
				//---Create the Full File String
				//----------------------------------
				this._storagefilepath=sPath + FileName;
				
				//*---------------------------------
				//* Initialize the Settings Stuff
				//*---------------------------------
				this.XMLInitSettings();
				
				//*---------------------------------
				//* Load the Settings Data
				//*---------------------------------
				this.XMLLoadSettings();
				
			}
			catch(C3Exception)
			{throw;}
			catch(Exception oException)
			{
				C3Exception oException1=new C3Exception(ErrorCodes.UNHANDLED_EXCEPTION,oException.Message);
				this.Trace.LogException(oException1);
				throw(oException1);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		private void InternalConstructorDataStore(DataStoreTypes DataStoreType,string StorageFilePath)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Creating new C3Settings Class instance.");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"DataStoreType",DataStoreType.ToString());
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"StorageFilePath",StorageFilePath);
				}
				
				//*---------------------------------
				//* Always initialize theese
				//*---------------------------------
				if(StorageFilePath==null)
					StorageFilePath=String.Empty;
				
				//*---------------------------------
				//* Save for later usage
				//*---------------------------------
				this._datastoretype=DataStoreType;
				
				
				//*---------------------------------
				//* if windows registry nothing to do now...
				//*---------------------------------
				if(DataStoreType==DataStoreTypes.WindowsRegistry)
					return;
				
				//*---------------------------------
				//* Build defaulted StorageFilePath
				//*---------------------------------
				if(DataStoreType==DataStoreTypes.XMLFile && StorageFilePath.Length==0)
				{
					//*------------------------------
					//* Search Process Path (default)
					//*------------------------------
					StorageFilePath=Assembly.GetExecutingAssembly().Location;
					// Only a backslash is searched, so the default file is placed next to the
					// assembly on Windows paths; without one, ".." is used.
					int iPos=StorageFilePath.LastIndexOf("\\");
					if(iPos>0)
						StorageFilePath=StorageFilePath.Substring(0,iPos);
					else
						StorageFilePath="..";
					// The default file name is fixed, so every XML store created without a path
					// shares this one file.
					StorageFilePath=StorageFilePath + @"\C3Settings.xml";
					
					if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
					{
						this.Trace.LogVerbose(@"Defaulting XML settings file to <ExecutingAssemblyPath>\C3Settings.XML.");
						this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,@"StorageFilePath (Dflt)",StorageFilePath);
					}
				}
				//*------------------------------
				//* Search ISO Storage (default)
				//*------------------------------
				if(DataStoreType==DataStoreTypes.IsolatedStorage)
				{
					// In isolated storage the file name is the calling assembly's name, and the
					// store is per user and per assembly.
					StorageFilePath=Assembly.GetCallingAssembly().GetName().Name;
				}
				
				//*-------------------------
				//* Must have a StorageFilePath
				//*-------------------------
				if(StorageFilePath.Length==0)
				{
					C3Exception oException=new C3Exception(ErrorCodes.STORAGEFILEPATH_REQUIRED);
					this.Trace.LogException(oException);
					throw(oException);
				}
				
				//---Save the Storage File Path
				this._storagefilepath=StorageFilePath;
				
				//*---------------------------------
				//* Initialize the Settings Stuff
				//*---------------------------------
				if(DataStoreType!=DataStoreTypes.WindowsRegistry)
				{
					// The empty document is created first so the store still has a root when the
					// load fails.
					this.XMLInitSettings();
					this.XMLLoadSettings();
				}
				
			}
			catch(C3Exception)
			{throw;}
			catch(Exception oException)
			{
				C3Exception oException1=new C3Exception(ErrorCodes.UNHANDLED_EXCEPTION,oException.Message);
				this.Trace.LogException(oException1);
				throw(oException1);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		

		//===================================
		// Data Storage Functions
		//===================================
		private void XMLInitSettings()
		{
			try
			{
				//*----------------------------
				//* Initialize the XML Document
				//*----------------------------
				if(this._xmlDocument==null)
				{
					this._xmlDocument=new XmlDocument();
				}
				
				
				//*----------------------------
				//* Load up the top level XML
				//* Node: ApplicationSettings
				//*----------------------------
				this._xmlDocument.LoadXml(@"<?xml version=""1.0"" encoding=""UTF-8""?>
<ApplicationSettings>
</ApplicationSettings>");
				
			}
			catch(Exception oException)
			{
				C3Exception oException1=new C3Exception(ErrorCodes.ERROR_XML_DOC_CREATE,oException);
				this.Trace.LogException(oException1);
				throw(oException1);
			}
		
		}
		private void XMLLoadSettings()
		{
			XmlTextReader xmlReader = null;
			IsolatedStorageFile isoStore = null;
			StreamReader oStreamReader=null;
			
			try
			{
				switch (this._datastoretype)
				{
					case DataStoreTypes.XMLFile:
						xmlReader = new XmlTextReader(this._storagefilepath);
					    // The document is replaced before Load so nothing left from an earlier
					    // load stays in memory if the reload succeeds.
					    this._xmlDocument=null;
					    this._xmlDocument = new XmlDocument();
						this._xmlDocument.Load(xmlReader);
						break;
					
					case DataStoreTypes.IsolatedStorage:
						isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
						// FileMode.Open throws FileNotFoundException when the store has no file
						// yet, which is handled below as a new file.
						oStreamReader = new StreamReader(new IsolatedStorageFileStream(this.StorageFilePath, FileMode.Open, isoStore));
					    this._xmlDocument=null;
					    this._xmlDocument = new XmlDocument();
						this._xmlDocument.Load(oStreamReader);
						break;
				}
			}
			catch (FileNotFoundException ex)
			{
				// A missing file is not an error: the document is reset to the empty
				// ApplicationSettings root so later writes create the file.
				this.Trace.LogWarning("XML file could not be found - assuming new file");
				this.Trace.LogException("XML file could not be found - assuming new file",ex);
				this.XMLInitSettings();
			}
			catch(Exception ex)
			{
				// A store that is missing (such as a folder not made yet) is taken for a new file:
				// the document was already replaced by an empty XmlDocument without a root, which
				// XMLSetValue later rebuilds. A store that exists but cannot be read, such as
				// malformed XML, fails, so that no save overwrites it.
				this.Trace.LogWarning("XML file could not be opened - assuming new file");
				this.Trace.LogException("XML file could not be opened - assuming new file",ex);
				if (this._datastoretype == DataStoreTypes.XMLFile ? File.Exists(this._storagefilepath) : isoStore != null && isoStore.FileExists(this._storagefilepath))
					throw;
			}
			finally
			{
				if (xmlReader != null)
					xmlReader.Close();
				if (isoStore != null) 
				{
					isoStore.Close();
					isoStore.Dispose();
				}
				if(oStreamReader!=null)
				{
					oStreamReader.Close();
				}
			}
		}
		private void XMLSaveSettings()
		{
			IsolatedStorageFile isoStore = null;
			StreamWriter oStreamWriter = null;
			
			try
			{
				switch (this._datastoretype)
				{
					case DataStoreTypes.XMLFile:
						FileInfo oFileInfo=new FileInfo(this._storagefilepath);
						// Missing folders are created before saving so the first save to a new
						// path does not fail.
						if(oFileInfo.Directory.Exists==false)
						{
							// Create the directory if any part does not exist
							oFileInfo.Directory.Create();
						}
						// XmlDocument.Save overwrites the whole file with the in-memory document;
						// keys not present in memory are lost.
						this._xmlDocument.Save(this._storagefilepath);
						break;
					case DataStoreTypes.IsolatedStorage:
						isoStore = IsolatedStorageFile.GetUserStoreForAssembly();
						// FileMode.Create truncates an existing file, so a shorter document leaves
						// no old bytes behind.
						oStreamWriter = new StreamWriter(new IsolatedStorageFileStream(this.StorageFilePath, FileMode.Create, isoStore));
						// OuterXml is written as text through the StreamWriter's default encoding,
						// not through XmlDocument.Save.
						oStreamWriter.Write(this._xmlDocument.OuterXml);
						oStreamWriter.Flush();
						break;
				}
			}
			catch(Exception oException)
			{
				C3Exception oException1=new C3Exception(ErrorCodes.ERROR_XML_DOC_SAVE,oException);
				this.Trace.LogException(oException1);
				throw(oException1);
			}
			finally
			{
				if(isoStore!=null) 
				{
					isoStore.Close();
					isoStore.Dispose();
					isoStore=null;
				}
				if(oStreamWriter!=null)
				{
					oStreamWriter.Close();
				}
				oStreamWriter=null;
			}
		}
		
		//===================================
		// XML Data Storage Functions
		//===================================
		private void XMLDeleteKey(string SectionName, string KeyName)
		{
			
			// Section and key names are placed straight into the XPath expression, so a name
			// containing an apostrophe breaks the query.
			XmlNode myNode = this._xmlDocument.SelectSingleNode("//Section[@Name='" + SectionName + "']");
			
			// Handle Section Removal on KeyName.Length=0
			if(myNode==null)
				return;
			// An empty key name removes the whole section node with every key in it.
			if(KeyName.Length==0)
			{
				XmlNode oXmlNodeRoot=this._xmlDocument.DocumentElement;
				oXmlNodeRoot.RemoveChild(myNode);
			}
			else
			{
				// descendant:: finds the key anywhere under the section, but RemoveChild only
				// accepts a direct child.
				XmlNode myChildNode = myNode.SelectSingleNode("descendant::Key[@Name='" + KeyName + "']");
				if(myChildNode==null)
					return;
				myNode.RemoveChild(myChildNode);
			}
		}
		private System.Collections.SortedList XMLGetSectionNames(string SectionNamePrefix)
		{
			System.Collections.SortedList oReturn=new System.Collections.SortedList();
			
			string sSectionNameSearch=SectionNamePrefix.ToLower(CultureInfo.InvariantCulture).Trim();
			int iPrefixLength=sSectionNameSearch.Length;
			
			XmlNodeList oNodeList = this._xmlDocument.SelectNodes("//Section");
			if(oNodeList==null)
				return(oReturn);
			
			foreach (XmlNode oNode in oNodeList) 
			{
				string sSectionNameCompare=oNode.Attributes["Name"].Value.ToLower(CultureInfo.InvariantCulture);
				
				// The prefix is compared case-insensitively on the first iPrefixLength characters;
				// an empty prefix lists every section under its full name.
				if(iPrefixLength!=0 && sSectionNameCompare.Length>=iPrefixLength)
				{
					if(sSectionNameCompare.Substring(0,iPrefixLength)==sSectionNameSearch)
					{
						string sSectionName=oNode.Attributes["Name"].Value;
						// The matched prefix is cut off by its length, whatever its casing; the
						// same text further along the name stays.
						string sKey=sSectionName.Substring(iPrefixLength);
						// SortedList.Add throws on a duplicate key, so two sections with the same
						// name, or names that collapse to the same key, make this fail.
						oReturn.Add(sKey,sSectionName);
					}
				}
				else if(iPrefixLength==0)
				{
					string sKey=oNode.Attributes["Name"].Value;
					oReturn.Add(sKey,sKey);
				}
			}
			return(oReturn);
		}
		private System.Collections.SortedList XMLGetSectionValues(string SectionName)
		{
			System.Collections.SortedList oReturn=new System.Collections.SortedList();
			XmlNode myNode = this._xmlDocument.SelectSingleNode("//Section[@Name='" + SectionName + "']");
			
			if(myNode==null)
				return(oReturn);
			
			XmlNodeList oNodeList = myNode.SelectNodes("descendant::Key");
			
			if(oNodeList==null)
				return(oReturn);
			
			foreach (XmlNode oNode in oNodeList) 
			{
				string sKeyName,sKeyValue;
				
				XmlAttribute oNodeAttr=oNode.Attributes["Name"];
				sKeyName=(oNodeAttr!=null ? oNodeAttr.Value : String.Empty);
				oNodeAttr=oNode.Attributes["Value"];
				sKeyValue=(oNodeAttr!=null ? oNodeAttr.Value : String.Empty);
				// Keys without a Name or Value attribute are listed with an empty string; a second
				// key with the same name makes Add throw.
				oReturn.Add(sKeyName,sKeyValue);
			}
			return(oReturn);
		}
		private string XMLGetValue(string SectionName, string KeyName)
		{
			string sRetVal = C3Settings.NOTFOUND;
			XmlNode myNode = this._xmlDocument.SelectSingleNode("//Section[@Name='" + SectionName + "']");
			if(myNode!=null)
			{
				XmlNode myChildNode = myNode.SelectSingleNode("descendant::Key[@Name='" + KeyName + "']");
				if(myChildNode!=null)
				{
					// A key element without a Value attribute throws here.
					sRetVal = myChildNode.Attributes["Value"].Value;
				}
			}
			return(sRetVal);
		}
		private void XMLSetValue(string SectionName, string KeyName, string Setting)
		{
			// A document left empty by a failed load has no root, so it is rebuilt before a
			// section is added.
			if(this._xmlDocument.DocumentElement==null)
				this.XMLInitSettings();
			
			XmlAttribute oNodeAttr;
			
			//*-----------------------------
			// Add the section if necessary
			//*-----------------------------
			XmlNode myNode = _xmlDocument.SelectSingleNode("//Section[@Name='" + SectionName + "']");
			if(myNode==null)
			{
				try
				{
					myNode = _xmlDocument.CreateNode(XmlNodeType.Element, "Section", String.Empty);
					oNodeAttr = _xmlDocument.CreateAttribute("Name");
					oNodeAttr.Value = SectionName;
					myNode.Attributes.SetNamedItem(oNodeAttr);
					XmlNode oXmlNodeRoot=_xmlDocument.DocumentElement;
					oXmlNodeRoot.AppendChild(myNode);
				}
				catch(Exception oException)
				{
					C3Exception oException1=new C3Exception(ErrorCodes.ERROR_XML_SECTION_CREATE,oException);
					this.Trace.LogException(oException1);
					throw(oException1);
				}
			}
			
			//*-----------------------------
			// Add the section key if necessary
			//*-----------------------------
			XmlNode myChildNode = myNode.SelectSingleNode("descendant::Key[@Name='" + KeyName + "']");
			if(myChildNode==null)
			{
				try
				{
					myChildNode = this._xmlDocument.CreateNode(XmlNodeType.Element, "Key", String.Empty);
					oNodeAttr = this._xmlDocument.CreateAttribute("Name");
					oNodeAttr.Value = KeyName;
					myChildNode.Attributes.SetNamedItem(oNodeAttr);
					oNodeAttr = this._xmlDocument.CreateAttribute("Value");
					oNodeAttr.Value = Setting;
					myChildNode.Attributes.SetNamedItem(oNodeAttr);
					myNode.AppendChild(myChildNode);
				}
				catch(Exception oException)
				{
					C3Exception oException1=new C3Exception(ErrorCodes.ERROR_XML_KEY_CREATE,oException);
					this.Trace.LogException(oException1);
					throw(oException1);
				}
			}
			else
			{
				//*-----------------------------
				// Add the section key setting
				//*-----------------------------
				myChildNode.Attributes["Value"].Value = Setting;
			}
		}
		
		
		//===================================
		// Windows Registry Data Storage Functions
		//===================================
		private void RegDeleteKey(string SectionName, string KeyName)
		{
			RegistryKey myNode=null;
			try
			{
				// An empty section name is refused, since deleting it with no key name would
				// target the whole base key.
				if(SectionName.Length==0)
				{
					C3Exception oException=new C3Exception(ErrorCodes.ERROR_REG_NO_SECTION_NAME);
					this.Trace.LogException(oException);
					throw(oException);
				}
				
				//*-----------------------------
				// SectionName = "CompanyName\AppName"
				//*-----------------------------
				if(KeyName.Length==0)
					this.RegistryKey.DeleteSubKeyTree(SectionName);
				else
				{
					myNode=this.RegistryKey.OpenSubKey(SectionName,true);
					if(myNode==null)
						return;
					// The false argument makes a missing value a no-op instead of an exception.
					myNode.DeleteValue(KeyName,false);
				}
			}
			catch(Exception oException)
			{
				C3Exception oNewException=new C3Exception(ErrorCodes.ERROR_REG_DELETE,oException,KeyName,SectionName);
				this.Trace.LogException(oNewException);
				throw(oNewException);
			}
			finally
			{
				if(myNode!=null)
					myNode.Close();
			}
		}
		private System.Collections.SortedList RegGetSectionNames(string SectionNamePrefix)
		{
			RegistryKey myNode=null;
			try
			{
				System.Collections.SortedList oReturn=new System.Collections.SortedList();
				
				//*-----------------------------
				// SectionName = "CompanyName\AppName"
				//*-----------------------------
				
				myNode = this.RegistryKey.OpenSubKey(SectionNamePrefix,false);
				// A missing prefix key gives an empty list rather than an error.
				if(myNode!=null)
					C3Settings.RegGetSectionNames_Recursive(myNode,oReturn,myNode.Name,this.Trace);
				
				return(oReturn);
			}
			catch(Exception oException)
			{
				C3Exception oNewException=new C3Exception(ErrorCodes.ERROR_REG_SECTION_NAMES,oException,SectionNamePrefix);
				this.Trace.LogException(oNewException);
				throw(oNewException);
			}
			finally
			{
				if(myNode!=null)
					myNode.Close();
			}
		}
		private static void RegGetSectionNames_Recursive(RegistryKey SubKey, SortedList oKeys, string BaseKeyName, C3TraceSession Trace)
		{
			string sName=string.Empty;
			string sFullName=string.Empty;
			foreach (string RegSubKeyName in SubKey.GetSubKeyNames()) 
			{
				sFullName=SubKey.Name+"\\"+RegSubKeyName;
				// The key is the path below the base key, e.g. "HKEY_CURRENT_USER\App\A\B" under
				// base "HKEY_CURRENT_USER\App" gives "A\B"; the value keeps the full registry
				// path.
				sName=sFullName.Replace(BaseKeyName+"\\",string.Empty);
				oKeys.Add(sName,SubKey.Name + "\\" + RegSubKeyName);
				
				RegistryKey RegSubKey=null;
				try 
				{
					RegSubKey = SubKey.OpenSubKey(RegSubKeyName);
					// Recursion walks the whole subtree, so nested sections are listed with their
					// relative paths at every depth.
					RegGetSectionNames_Recursive(RegSubKey, oKeys, BaseKeyName, Trace);
				}
				catch(Exception oException) 
				{
					Trace.LogException(oException);
					throw;
				}
				finally
				{
					if(RegSubKey!=null)
						RegSubKey.Close();
				}
			}
		}
		private System.Collections.SortedList RegGetSectionValues(string SectionName)
		{
			RegistryKey myNode=null;
			try
			{
                System.Collections.SortedList oReturn=new SortedList();

				//*-----------------------------
				// SectionName = "CompanyName\AppName"
				//*-----------------------------
				myNode = this.RegistryKey.OpenSubKey(SectionName,false);
				if(myNode==null)
					return(oReturn);
                foreach (string RegValueName in myNode.GetValueNames()) 
				{
					object oValue=myNode.GetValue(RegValueName);
					RegistryValueKind oValueType=myNode.GetValueKind(RegValueName);
					switch(oValueType)
					{
						case RegistryValueKind.MultiString:
							// REG_MULTI_SZ comes back as string[] and is joined with the same
							// delimiter RegSetValue split on, so all section values are plain
							// strings.
							oReturn.Add(RegValueName,string.Join(C3Settings.MULTI_SZ_DELIMITER,(string[])oValue));
							break;
						default:
							// Any other value kind is returned through ToString, so binary values
							// come back as a type name rather than their content.
							oReturn.Add(RegValueName,oValue.ToString());
							break;
					}
				}	
				return(oReturn);
			}
			catch(Exception oException)
			{
				C3Exception oNewException=new C3Exception(ErrorCodes.ERROR_REG_SECTION_VALUES,oException,SectionName);
				this.Trace.LogException(oNewException);
				throw(oNewException);
			}
			finally
			{
				if(myNode!=null)
					myNode.Close();
			}
		}
		private string RegGetValue(string SectionName, string KeyName, string DefaultValue)
		{
			string sReturn=C3Settings.NOTFOUND;
			RegistryKey myNode=null;
			try
			{
				myNode = this.RegistryKey.OpenSubKey(SectionName,false);
				if(myNode==null)
					return(sReturn);
				
				object oKeyValue=myNode.GetValue(KeyName);
				// A missing value is reported with the sentinel so the caller can substitute its
				// own default; the DefaultValue argument is not used here.
				if(oKeyValue==null)
					return(C3Settings.NOTFOUND);
				
				
				RegistryValueKind oValueType=myNode.GetValueKind(KeyName);
				switch(oValueType)
				{
					case RegistryValueKind.MultiString:
						sReturn=string.Join(C3Settings.MULTI_SZ_DELIMITER,(string[])oKeyValue);
						break;
					default:
						sReturn=oKeyValue.ToString();
						break;
				}

				return(sReturn);
			}
			finally
			{
				if(myNode!=null)
					myNode.Close();
			}
		}
		private void RegSetValue(string SectionName, string KeyName, string Setting)
		{
			RegistryKey myNode=null;
			RegistryValueKind oValueType=RegistryValueKind.String;
			try
			{
				// CreateSubKey opens the section for writing and creates it if missing, so setting
				// a value never needs the section to exist first.
				myNode=this.RegistryKey.CreateSubKey(SectionName);

				// A value containing "\n" is stored as REG_MULTI_SZ split on that delimiter;
				// reading it joins the parts with "\n" again, so "a\nb" round-trips.
				if(Setting.Contains(C3Settings.MULTI_SZ_DELIMITER)==true)
					myNode.SetValue(KeyName,Setting.Split(C3Settings.MULTI_SZ_DELIMITER.ToCharArray()),RegistryValueKind.MultiString);
				else
					myNode.SetValue(KeyName,Setting,oValueType);
			}
			catch(Exception oException)
			{
				C3Exception oNewException=new C3Exception(ErrorCodes.ERROR_REG_SETVALUE,oException,KeyName,SectionName);
				this.Trace.LogException(oNewException);
				throw(oNewException);
			}
			finally
			{
				if(myNode!=null)
					myNode.Close();
			}
		}

		//************************************************************************
		//************************************************************************
		//**  PUBLIC METHODS
		//************************************************************************
		//************************************************************************
		/// <summary>Initializes the Settings data store so it can be used by the class.</summary>
		public void InitSettings()
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				this.Trace.LogMessage("Initializing settings data store.");
				
				switch (this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						// With the registry, values go straight to the store, so there is no cache
						// to set up, load or save.
						return;
					
					case DataStoreTypes.XMLFile:
						this.XMLInitSettings();
						break;
					
					case DataStoreTypes.IsolatedStorage:
						this.XMLInitSettings();
						break;
					
					default:
						return;
				}
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		
		/// <summary>Loads the Settings data store into an in-memory cache so it can be used by the class.</summary>
		public void LoadSettings()
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				this.Trace.LogVerbose("Loading settings data store into memory cache.");
				
				switch (this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						return;
					
					case DataStoreTypes.XMLFile:
						this.XMLLoadSettings();
						break;
					
					case DataStoreTypes.IsolatedStorage:
						this.XMLLoadSettings();
						break;
					
					default:
						return;
				}
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		
		/// <summary>Saves the in-memory settings to the data store.</summary>
		public void SaveSettings()
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Saving Settings");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"DataStoreType",this._datastoretype);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"StorageFilePath",this._storagefilepath);
				}
				
				
				switch (this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						return;
					
					case DataStoreTypes.XMLFile:
						this.XMLSaveSettings();
						break;
					
					case DataStoreTypes.IsolatedStorage:
						this.XMLSaveSettings();
						break;
					
					default:
						return;
				}
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		
		/// <summary>Delete a section key.</summary>
		/// <param name="SectionName">Identifies a SectionName to be used to store the value</param>
		/// <param name="KeyName">Identifies a KeyName for the specific section key</param>
		/// <param name="DeleteChildSections">Identifies whether child sections (section/subsection) are to be deleted as well</param>
		public void DeleteKey(string SectionName, string KeyName,bool DeleteChildSections)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Deleting Settings Key.");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"KeyName",KeyName);
				}
				
				
				//---Null Parameter Check
				if(SectionName==null)
					SectionName=String.Empty;
				if(KeyName==null)
					KeyName=String.Empty;
				
				
				if(this._datastoretype==DataStoreTypes.WindowsRegistry)
				{
					//-------------------------------------
					//* Perform the Deletion
					//-------------------------------------
					this.RegDeleteKey(SectionName,KeyName);
				}
				else if(this.DataStoreType==DataStoreTypes.IsolatedStorage || this._datastoretype==DataStoreTypes.XMLFile)
				{
					//-------------------------------------
					//* Handle Section Removal on KeyName.Length=0
					//-------------------------------------
					if(KeyName.Length>0)
					{
						this.XMLDeleteKey(SectionName,KeyName);
					}
					else
					{			
						if(DeleteChildSections==true)
						{
							this.XMLDeleteKey(SectionName,KeyName);
							// Child sections are found by the "Section\" prefix; the returned keys
							// are the remaining names, so adding the prefix back gives the full
							// section name.
							SortedList xmlRetVal = this.GetSectionNames(SectionName + @"\");
							foreach(DictionaryEntry entry in xmlRetVal)
							{
								// KeyName is empty here, so each call removes a whole child
								// section node.
								this.XMLDeleteKey(SectionName + @"\" + entry.Key ,KeyName);
							}
						}
						else
						{
							this.XMLDeleteKey(SectionName,KeyName);
						}
					}
				}
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		/// <summary>Retrieve all the section names (matching the specified prefix). 
		/// The return instance contains the Key as the logical section name and the value as the storage key (i.e. As defined in storage).</summary>
		/// <returns>Returns a list of sections (i.e. those that match the specified prefix </returns>
		/// <param name="SectionNamePrefix">Defines a SectionName to be considered a prefix - all sections that match this prefix are returned</param>
		public SortedList GetSectionNames(string SectionNamePrefix)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Retrieving Section Names.");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionNamePrefix",SectionNamePrefix);
				}
				
				//---Null Parameter Check
				if(SectionNamePrefix==null)
					SectionNamePrefix=String.Empty;
				
				// oReturn stays null for a store type not listed below, so callers then get null
				// instead of an empty list.
				SortedList oReturn = null;
				
				//*-------------------------------------
				//* Determine whether Registry data store
				//*-------------------------------------
				switch(this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						oReturn=this.RegGetSectionNames(SectionNamePrefix);
						break;
					case DataStoreTypes.XMLFile:
						oReturn=this.XMLGetSectionNames(SectionNamePrefix);
						break;
					case DataStoreTypes.IsolatedStorage:
						oReturn=this.XMLGetSectionNames(SectionNamePrefix);
						break;
				}
				this.Trace.LogDictionary(Diagnostics.SmartInspect.Level.Verbose,"Sections defined.",oReturn);
				return(oReturn);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		
		/// <summary>Retrieve an integer setting value from the settings data store.</summary>
		/// <param name="SectionName">Identifies a SectionName to be used to store the value</param>
		/// <param name="KeyName">Identifies a KeyName for the specific section key</param>
		/// <param name="DefaultValue">Defines a default value to be used if not found</param>
		/// <returns>Returns the value stored (if it exists) or the default value specified. Otherwise 0 is returned if the setting (or default parameter value) is not an integer</returns>
		public int GetKeyValue(string SectionName, string KeyName, int DefaultValue)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Retrieving section key value - " + KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"KeyName",KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"DefaultValue",DefaultValue);
				}
				
				//---Null Parameter Check
				if(SectionName==null)
					SectionName=String.Empty;
				if(KeyName==null)
					KeyName=String.Empty;
				
				
				int iReturn;
				string sValue=C3Settings.NOTFOUND;
				
				//*-------------------------------------
				//* Determine whether Registry data store
				//*-------------------------------------
				
				switch(this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						// The default is passed along but unused there; the NOTFOUND check below
						// applies it instead.
						sValue=this.RegGetValue(SectionName,KeyName, DefaultValue.ToString());
						break;
					case DataStoreTypes.XMLFile:
						sValue=this.XMLGetValue(SectionName,KeyName);
						break;
					case DataStoreTypes.IsolatedStorage:
						sValue=this.XMLGetValue(SectionName,KeyName);
						break;
				}
				
				// A missing key gives DefaultValue, while a value that is present but not numeric
				// gives 0 rather than the default.
				if(sValue==C3Settings.NOTFOUND)
				{
					iReturn=DefaultValue;
				}
				else if(C3Convert.IsNumeric(sValue)==true)
				{
					// Convert.ToInt32 throws on values outside the Int32 range even when IsNumeric
					// accepts them.
					iReturn=Convert.ToInt32(sValue);
				}
				else 
				{
					iReturn=0;
				}
				this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"Returned Value",iReturn);
				return(iReturn);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		/// <summary>Retrieve an string setting value from the settings data store.</summary>
		/// <param name="SectionName">Identifies a SectionName to be used to store the value</param>
		/// <param name="KeyName">Identifies a KeyName for the specific section key</param>
		/// <param name="DefaultValue">Defines a default value to be used if not found</param>
		/// <returns>Returns the value stored (if it exists) or the default value specified.</returns>
		public string GetKeyValue(string SectionName, string KeyName, string DefaultValue)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Retrieving section key value - " + KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"KeyName",KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"DefaultValue",DefaultValue);
				}
				
				//---Null Parameter Check
				if(SectionName==null)
					SectionName=String.Empty;
				if(KeyName==null)
					KeyName=String.Empty;
				if(DefaultValue==null)
					DefaultValue=String.Empty;
				
				string sValue=String.Empty;
				
				//*-------------------------------------
				//* Determine whether Registry data store
				//*-------------------------------------
				switch(this.DataStoreType)
				{
					case DataStoreTypes.WindowsRegistry:
						sValue=this.RegGetValue(SectionName,KeyName, DefaultValue);
						break;
					case DataStoreTypes.XMLFile:
						sValue=this.XMLGetValue(SectionName,KeyName);
						break;
					case DataStoreTypes.IsolatedStorage:
						sValue=this.XMLGetValue(SectionName,KeyName);
						break;
				}
				
				// NOTFOUND is a sentinel that stays inside this class; a stored value equal to it
				// text for text is also treated as missing.
				if(sValue==C3Settings.NOTFOUND)
				{
					sValue=DefaultValue;
				}
				this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"Returned Value",sValue);

				//*---------------------------------
				//* Check for Encrypted Value
				//*---------------------------------
				if(sValue.Length>=C3Settings.CRYPTOPREFIX.Length && sValue.Substring(0,C3Settings.CRYPTOPREFIX.Length)==C3Settings.CRYPTOPREFIX)
				{
					this.Trace.LogVerbose("Decrypting returned value ...");
					sValue=sValue.Substring(C3Settings.CRYPTOPREFIX.Length);
					// Decrypted text has the form "<machine>^^<value>", as built by SetKeyValue;
					// the part before the first "^^" is the writing computer's name and aParts[1]
					// is the value.
					string sValueDecrypted=C3Crypto.DecryptString(sValue,C3Settings.CRYPTOKEY);
					// StringSplitOptions.None keeps empty parts, so an empty stored value still
					// yields two parts, e.g. "PC1^^" gives ["PC1",""].
					string[] aParts=sValueDecrypted.Split(new string[]{"^^"},2,StringSplitOptions.None);
					// Only the first "^^" splits, so a value that itself contains "^^" comes back
					// whole: "PC1^^a^^b" returns "a^^b".
					sValue=aParts[1];
					//---Check this item was encrypted on this machine
					if(aParts[0].ToUpper()!=Environment.MachineName.ToUpper())
					{
						this.Trace.LogWarning("Encrypted value was moved from another computer - value not returned!");
						sValue=String.Empty;
					}
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"Returned Value (Decrypted)","********");
				}
				
				return(sValue);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}

		/// <summary>Retrieves the section's key names (array index [key name]) and value (array index [key value]) as a sorted list</summary>
		/// <param name="SectionName">Identifies a SectionName to be used to identify the relevant keys</param>
		/// <returns>Returns a SortList with the available key names/values in the specified section</returns>
		public SortedList GetSectionKeys(string SectionName)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Retrieving section keys.");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
				}
				
				//---Null Parameter Check
				if(SectionName==null)
					SectionName=String.Empty;
				
				SortedList oReturn = null;
				
				//*-------------------------------------
				//* Determine whether Registry data store
				//*-------------------------------------
				switch(this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						oReturn=this.RegGetSectionValues(SectionName);
                        break;
					case DataStoreTypes.XMLFile:
						oReturn=this.XMLGetSectionValues(SectionName);
						break;
					case DataStoreTypes.IsolatedStorage:
						oReturn=this.XMLGetSectionValues(SectionName);
						break;
				}
				this.Trace.LogDictionary(Diagnostics.SmartInspect.Level.Verbose,"Section Keys",oReturn);
				return(oReturn);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		
		/// <summary>Retrieves the section's key names (array index [key name]) and value (array index [key value]) as a sorted list</summary>
		/// <param name="SectionName">Identifies a SectionName to be used to identify the relevant keys</param>
		public SortedList GetSectionValues(string SectionName)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Retrieving section values.");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
				}
				
				//---Null Parameter Check
				if(SectionName==null)
					SectionName=String.Empty;
				
				SortedList oReturn = null;
				
				//*-------------------------------------
				//* Determine whether Registry data store
				//*-------------------------------------
				switch(this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						oReturn=this.RegGetSectionValues(SectionName);
						break;
					case DataStoreTypes.XMLFile:
						oReturn=this.XMLGetSectionValues(SectionName);
						break;
					case DataStoreTypes.IsolatedStorage:
						oReturn=this.XMLGetSectionValues(SectionName);
						break;
				}
				this.Trace.LogDictionary(Diagnostics.SmartInspect.Level.Verbose,"Section Values",oReturn);
				return(oReturn);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		
		/// <summary>Checks whether the specified section name exists.</summary>
		/// <param name="SectionNamePrefix">Section name prefix file - this limits the search inside a prefix. Set to String.Empty to search all sections</param>
		/// <param name="SectionName">The section name to check for.</param>
		/// <returns>Returns the section name found value.</returns>
		public bool IsSectionNameDefined(string SectionNamePrefix, string SectionName)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Querying section name existance.");
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionNamePrefix",SectionNamePrefix);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
				}
				
				//---Null Parameter Check
				if(SectionNamePrefix==null)
					SectionNamePrefix=String.Empty;
				if(SectionName==null)
					SectionName=String.Empty;
				
				//*----------------------------------------------------
				//* Call getSectionNames and then check in RETURN list
				//*----------------------------------------------------
				SortedList oReturn = this.GetSectionNames(SectionNamePrefix);
				bool bReturn=false;
				foreach (DictionaryEntry oEn in oReturn) 
				{
					// The section name is compared case-insensitively with the keys, which are
					// names relative to the prefix.
					if(String.Compare((string)oEn.Key,SectionName,true,CultureInfo.InvariantCulture)==0)
					{
						bReturn=true;
						break;
					}
				}
				this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"Result",bReturn);
				return(bReturn);
			}
			catch(Exception oException)
			{
				this.Trace.LogException(oException);
				// Any failure, such as a registry access error, is reported as "not defined"
				// rather than thrown.
				return(false);
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		
		/// <summary>Stores the specified setting to the specified section key.</summary>
		/// <param name="SectionName">Identifies a SectionName to be used to identify the relevant keys</param>
		/// <param name="KeyName">Identifies a KeyName for the specific section key</param>
		/// <param name="Setting">Identifies the value to be stored for the SectionName/KeyName</param>
		/// <param name="EncryptSetting">Identifies whether the data stored in the setting is to be encrypted</param>
		public void SetKeyValue(string SectionName, string KeyName, string Setting, bool EncryptSetting)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Setting section key value - " + KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"KeyName",KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"Setting",(EncryptSetting==true ? "********" : Setting));
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"EncryptSetting",EncryptSetting);
				}
				
				//---Null Parameter Check
				if(SectionName==null)
					SectionName=String.Empty;
				if(KeyName==null)
					KeyName=String.Empty;
				if(Setting==null)
					Setting=String.Empty;
				
				//*------------------------------
				//* Encrypt Data if required ...
				//*------------------------------
				if(EncryptSetting==true)
				{
					string sValuePlain=String.Empty;
					// The machine name is put in front before encryption so GetKeyValue can refuse
					// values copied from another computer.
					sValuePlain=Environment.MachineName + "^^";
					Setting=sValuePlain + Setting;
					
					string sValueEncrypted=C3Crypto.EncryptString(Setting,C3Settings.CRYPTOKEY);
					// The prefix marks the value as encrypted; GetKeyValue decrypts any stored
					// value that starts with it, whichever overload wrote it.
					Setting=C3Settings.CRYPTOPREFIX + sValueEncrypted;
				}
				
				
				//*-------------------------------------
				//* Determine whether Registry data store
				//*-------------------------------------
				switch(this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						this.RegSetValue(SectionName,KeyName,Setting);
						break;
					case DataStoreTypes.XMLFile:
						this.XMLSetValue(SectionName,KeyName,Setting);
						break;
					case DataStoreTypes.IsolatedStorage:
						this.XMLSetValue(SectionName,KeyName,Setting);
						break;
				}
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
		/// <summary>
		/// Stores the specified setting to the specified section key.
		/// This version doesnt encrypt the setting
		/// </summary>
		/// <param name="SectionName">Identifies a SectionName to be used to identify the relevant keys</param>
		/// <param name="KeyName">Identifies a KeyName for the specific section key</param>
		/// <param name="Setting">Identifies the value to be stored for the SectionName/KeyName</param>
		public void SetKeyValue(string SectionName, string KeyName, string Setting)
		{
			this.SetKeyValue(SectionName, KeyName, Setting, false);
		}
		/// <summary>
		/// Stores the specified setting to the specified section key.
		/// This version stores a string version of the integer setting.
		/// </summary>
		/// <param name="SectionName">Identifies a SectionName to be used to identify the relevant keys</param>
		/// <param name="KeyName">Identifies a KeyName for the specific section key</param>
		/// <param name="Setting">Identifies the value to be stored for the SectionName/KeyName</param>
		public void SetKeyValue(string SectionName, string KeyName, int Setting)
		{
			try
			{
				//*----------------------------
				//* Create Trace Session
				//*----------------------------
				base.Trace.EnterMethod(Diagnostics.SmartInspect.Level.Optional);
				
				if(this.Trace.IsOn(Diagnostics.SmartInspect.Level.Verbose)==true)
				{
					this.Trace.LogVerbose("Setting section key value - " + KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"SectionName",SectionName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"KeyName",KeyName);
					this.Trace.LogValue(Diagnostics.SmartInspect.Level.Verbose,"Setting",Setting);
				}
				
				//---Null Parameter Check
				if(SectionName==null)
					SectionName=String.Empty;
				if(KeyName==null)
					KeyName=String.Empty;
				
				// Integers are stored as their current-culture text and never encrypted.
				string sSetting=Setting.ToString();
				
				//*-------------------------------------
				//* Determine whether Registry data store
				//*-------------------------------------
				switch(this._datastoretype)
				{
					case DataStoreTypes.WindowsRegistry:
						this.RegSetValue(SectionName,KeyName,sSetting);
						break;
					case DataStoreTypes.XMLFile:
						this.XMLSetValue(SectionName,KeyName,sSetting);
						break;
					case DataStoreTypes.IsolatedStorage:
						this.XMLSetValue(SectionName,KeyName,sSetting);
						break;
				}
			}
			finally
			{
				this.Trace.LeaveMethod(Diagnostics.SmartInspect.Level.Optional);
			}
		}
	}
}
