namespace RENMETIX.Common.PlugIns
{
	using System;

	/// <summary>
	/// <para>Event arguments for the RENMETIX Plug-in Settings.</para>
	/// </summary>
	public class C3PlugInSettingsEventArgs : EventArgs
	{
		private C3Settings _settings;
		private string _title;
		private string _sectionname;

		/// <summary>
		/// <para>Event Arguments constructor.</para>
		/// </summary>
		/// <param name="Title"> The Title associated with the plug-in.</param>
		/// <param name="Settings"> RENMETIX Settings object</param>
		/// <param name="SectionName">Section name used when reading or writing from the current 
		///  <paramref name="Settings"/></param>
		public C3PlugInSettingsEventArgs(string Title, C3Settings Settings, string SectionName)
		{
			// Null title and section name are stored as empty strings, so settings reads and
			// writes use an empty section rather than a null one.
			if (Title == null) Title = string.Empty;

			if (SectionName == null) SectionName = string.Empty;

			_title = Title;
			_sectionname = SectionName;
			// Settings is stored as given; every GetValue and SetValue call goes through it.
			_settings = Settings;
		}

		/// <summary>
		/// <para>Gets/Sets the Title</para>
		/// </summary>
		public string Title {get {return _title;} set {_title = value;}}

		/// <summary>
		/// <para>Gets the Section Name</para>
		/// </summary>
		public string SectionName{get {return _sectionname;}}

		/// <summary>
		/// <para>Overloaded GetValue.</para>
		/// <para>Returns the value for the <paramref name="Key"/>. </para>
		/// <para>If the <paramref name="Key"/> does not exist, then the <paramref name="DefaultValue"/>.
		///  will be used.</para>
		/// </summary>
		/// <param name="Key">Key within the Settings to read.</param>
		/// <param name="DefaultValue">Default Value to use if the Key is not found.</param>
		/// <returns>String Value of the Key </returns>
		public string GetValue(string Key, string DefaultValue)
		{
			// Every read and write below is scoped to the section name fixed at construction.
			return _settings.GetKeyValue(_sectionname, Key, DefaultValue);
		}

		/// <summary>
		/// <para>Overloaded GetValue.</para>
		/// <para>Returns the  <paramref name="Key"/> value.</para>
		/// <para>If the <paramref name="Key"/> does not exist, then the <paramref name="DefaultValue"/> 
		/// will be used.</para>
		/// </summary>
		/// <param name="Key">Key within the Settings to read.</param>
		/// <param name="DefaultValue">Default Value to use if the Key is not found.</param>
		/// <returns>Integer Value of the Key</returns>
		public int GetValue(string Key, int DefaultValue)
		{
			return _settings.GetKeyValue(_sectionname, Key, DefaultValue);
		}

		/// <summary>
		/// <para>Overloaded SetValue.</para>
		/// <para>Sets the value for the <paramref name="Key"/>.</para>
		/// </summary>
		/// <param name="Key">Key within the Settings to write</param>
		/// <param name="Value">Value to be written. </param>
		/// <param name="EncryptValue">Identifies whether or not to encrypt the <paramref name="Value"/></param>
		public void SetValue(string Key, int Value, bool EncryptValue)
		{
			// Integers are written as text from ToString with the current culture.
			_settings.SetKeyValue(_sectionname, Key, Value.ToString(), EncryptValue);
		}

        /// <summary>
        /// <para>Overloaded SetValue.</para>
        /// <para>Sets the value for the <paramref name="Key"/>.</para>
        /// <para>Does not encrypt the Value.</para>
        /// </summary>
        /// <param name="Key">Key within the Settings to write</param>
        /// <param name="Value">Value to be written. </param> 
		public void SetValue(string Key, int Value)
		{
			_settings.SetKeyValue(_sectionname, Key, Value.ToString());
		}

		/// <summary>
		/// <para>Overloaded SetValue.</para>
		/// <para>Sets the value for the <paramref name="Key"/>.</para>
		/// </summary>
		/// <param name="Key">Key within the Settings to write</param>
		/// <param name="Value">Value to be written. </param>
		/// <param name="EncryptValue">Identifies whether or not to encrypt the <paramref name="Value"/></param>
		public void SetValue(string Key, string Value, bool EncryptValue)
		{
			_settings.SetKeyValue(_sectionname, Key, Value, EncryptValue);
		}

        /// <summary>
        /// <para>Overloaded SetValue.</para>
        /// <para>Sets the value for the <paramref name="Key"/>.</para>
        /// <para>Does not encrypt the Value.</para>
        /// </summary>
        /// <param name="Key">Key within the Settings to write</param>
        /// <param name="Value">Value to be written. </param> 
		public void SetValue(string Key, string Value)
		{
			_settings.SetKeyValue(_sectionname, Key, Value);
		}

	}
}
