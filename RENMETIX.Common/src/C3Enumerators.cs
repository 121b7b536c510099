using System;

namespace RENMETIX.Common  
{
	/// <summary>
	/// Specifies the source from which settings are loaded.
	/// </summary>
	public enum LOAD_AS
	{
		/// <summary>
		/// File
		/// </summary>
		/// <remarks>
		/// Use this to add value set to a Read-Write file.
		///
		/// </remarks>
		FILE,
		/// <summary>
		/// Win32Registry 
		/// </summary>
		/// <remarks>
		/// Use this option to add the value set to the
		/// window registry. This is the default option.
		///
		/// </remarks>
		WIN32REGISTRY,

		/// <summary>
		/// Custom Load Method.
		/// </summary>
		/// <remarks>
		/// 
		/// When implementing the interface for this load method, you can
		/// ignore the UserSetting.  This is sent by the host, so on the assembly
		/// must assume the integer value is the key index and the string value
		/// contains the setting value.
		/// 
		/// Custom Loader Must implement the Setting class.
		/// 
		/// </remarks>
		CUSTOM
	}


	/// <summary>
	/// Specifies the target to which settings are saved.
	/// </summary>
	public enum SAVE_AS
	{
		/// <summary>
		/// File
		/// </summary>
		/// <remarks>
		/// Use this option to write the settings to a file.
		///
		/// </remarks>
		FILE,
		/// <summary>
		/// strSourceData 
		/// </summary>
		/// <remarks> User can use this option to return
		/// the settings within a "Section".
		/// The return is an XmlDocumemnt </remarks>
		SOURCEDATA,
		/// <summary>
		/// Win32Registry 
		/// </summary>
		/// <remarks>
		/// Use this option to save the settings in the
		/// windows Registry. This is the default.
		/// </remarks>
		WIN32REGISTRY,

		/// <summary>
		/// CUSTOM
		/// </summary>
		/// <remarks>
		/// 
		/// When implementing the interface for this load method, you can
		/// ignore the Setting index and should return only the value passed by the 
		/// host for this setting on the Save method.
		/// 
		/// Custom Saver Must implement the Setting class.
		/// 
		/// </remarks>
		CUSTOM

					     
	}

	/// <summary>
	/// Setting Mode In which to save
	/// </summary>
	public enum SAVE_MODE 
	{
		/// <summary>
		/// No Segment Save Throw Exception when setting exists. Is the default
		/// </summary>
		INSERT,
		/// <summary>
		/// Replace is the mode used by default for Set method
		/// </summary>
		REPLACE,
		/// <summary>
		/// Check for Existence in the settings
		/// </summary>
		/// <remarks>
		/// Use with the exists property.
		/// </remarks>
		DONTSTORE
	}

	/// <summary>
	/// 
	/// Level of severity for event messages.
	/// 
	/// </summary>
	public enum VERITYLEVEL
	{
		/// <summary>
		/// DEBUG
		/// </summary>
		DEBUG,
		/// <summary>
		/// INFORMATION
		/// </summary>
		INFORMATION,
		/// <summary>
		/// ATTENTION
		/// </summary>
		ATTENTION,
		/// <summary>
		/// WARNING
		/// </summary>
		WARNING,
		/// <summary>
		/// CRITICAL
		/// </summary>
		CRITICAL
	}

	/// <summary>
	/// 
	/// Language used for display.
	/// 
	/// </summary>
	public enum LANGUAGE
	{
		/// <summary>
		/// The value of this constant is the same as the value of
		/// the Windows::Microsoft constant
		/// [C3NET:LOCALE_USER_DEFAULT]
		///
		/// </summary>
		/// <remarks>
		/// The display language is set by the UserInterfaceLanguage.
		/// The language used for display is the Managed::Microsoft::.NET
		/// ResourceManager.GetString
		/// method on this assembly.
		/// </remarks>
		USER_DEFAULT,
		/// <summary>
		/// The value of this constant is the same as the value of
		/// the Windows constant
		/// [C3NET:LOCALE_SYSTEM_DEFAULT]
		///
		/// </summary>
		/// <remarks>
		/// The display language is set by the Windows locale.
		/// The language used for display is the Managed::Microsoft::.NET
		/// ResourceManager.GetString
		/// method on this assembly.
		/// </remarks>
		SYSTEM_DEFAULT,
		/// <summary>
		/// The invariant language.
		/// </summary>
		/// <remarks>
		/// The display language is set by the property UserInterfaceLanguage in
		/// this class.
		/// The language used for display is the Managed::Microsoft::.NET
		/// ResourceManager.GetString
		/// method on this assembly.
		///
		/// </remarks>
		INVARIANT

	}

	

}
