/*
 * Holds the plugin's settings (test mode flag, scan interval, recorded TV folders and last
 * selected folder) and keeps them in one file in the MediaPortal config folder. Load and Save both
 * get that file's path from GetPath and pass SerializedFormat.Binary to C3XmlSerializer. When no
 * file exists, Load writes a new default instance to it. Each method logs entry and exit and logs
 * any exception before rethrowing it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using MediaPortal.Configuration;

using RENMETIX.Common.Xml;
using RENMETIX.Diagnostics;
using RENMETIX.Diagnostics.SmartInspect;

namespace RENMETIX.MediaPortal.WTVOrganizer
{
    [Serializable]
	public class PlugInSettings
	{
        /// <summary>
        /// These initial values are the defaults that Load saves when no settings file exists yet.
        /// </summary>
        private bool _IsTestMode = false;
        private ArrayList _RecordedTVPaths = new ArrayList();
        private string _InitialDirectory = string.Empty;
        private int _ScanInterval = 30;
        #region Public Methods
		public bool IsTestMode
		{
			get { return this._IsTestMode; }
			set { this._IsTestMode = value; }
		}

        public int ScanInterval
        {
            get { return this._ScanInterval; }
            set { this._ScanInterval = value; }
        }
		/// <summary>
		/// Gets or sets the folders that hold recorded TV files.
		/// </summary>
		public ArrayList RecordedTVPaths
		{
			// Returns the stored list itself, so callers that add or remove paths change these
			// settings directly.
			get { return this._RecordedTVPaths; }
			set { this._RecordedTVPaths = value; }
		}
		/// <summary>
		/// Gets or sets the folder that was selected last.
		/// </summary>
		public string InitialDirectory
		{
			get { return this._InitialDirectory; }
			set { this._InitialDirectory = value; }
		}

		#region XML Settings serialization handling routines
		public static string GetPath(C3TraceSession Trace)
		{
			string FileName = "RENMETIX.MediaPortal.WTVOrganizer.xml";
			// The config folder joined with the fixed file name, so a config folder of C:\Config
			// gives C:\Config\RENMETIX.MediaPortal.WTVOrganizer.xml.
			string Path = Config.GetDirectoryInfo(Config.Dir.Config).FullName + System.IO.Path.DirectorySeparatorChar + FileName;
			Trace.LogValue(Level.Verbose, "Plugin settings path", Path);
			return Path;
		}

		public static PlugInSettings Load(C3TraceSession Trace)
		{
			PlugInSettings PlugSettings = null;

			try
			{
				Trace.EnterMethod(Level.Debug);
				string SerializedSettingsPath = GetPath(Trace);

				if (File.Exists(SerializedSettingsPath))
				{
					// The existing file is read in the same binary format that Save writes.
					PlugSettings = C3XmlSerializer<PlugInSettings>.Load(SerializedSettingsPath, SerializedFormat.Binary);
				}
				else
				{
					PlugSettings = new PlugInSettings();
					// Writing the defaults at once means later Loads read this file instead of
					// rebuilding the defaults.
					C3XmlSerializer<PlugInSettings>.Save(PlugSettings, SerializedSettingsPath, SerializedFormat.Binary);
				}

				Trace.LogObject(Level.Verbose, "Plugin settings object", PlugSettings);

				return PlugSettings;
			}
			catch (Exception Exc)
			{
				Trace.LogException(Exc);
				// The bare throw keeps the original stack trace, and the finally block still logs
				// the method exit.
				throw;
			}
			finally
			{
				Trace.LeaveMethod(Level.Debug);
			}
		}
		/// <summary>
		/// Writes the given settings to the path Load reads, so the next Load returns them.
		/// </summary>
		public static void Save(C3TraceSession Trace, PlugInSettings settings)
		{
			try
			{
				Trace.EnterMethod(Level.Debug);
				Trace.LogObject(Level.Verbose, "Plugin settings object", settings);

				string Path = GetPath(Trace);
				C3XmlSerializer<PlugInSettings>.Save(settings, Path, SerializedFormat.Binary);
			}
			catch (Exception Exc)
			{
				Trace.LogException(Exc);
				throw;
			}
			finally
			{
				Trace.LeaveMethod(Level.Debug);
			}
		}
		#endregion
		#endregion
	}
}
