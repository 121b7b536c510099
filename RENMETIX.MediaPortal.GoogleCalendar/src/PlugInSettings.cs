using System;
using System.IO;
using System.Xml.Serialization;
using RENMETIX.Common.Xml;
using RENMETIX.Common;
using RENMETIX.Diagnostics;
using RENMETIX.Diagnostics.SmartInspect;

namespace RENMETIX.MediaPortal.GoogleCalendar
{
  /// <summary>
  /// Basic configuration is the minimum settings that are required for the plugin to work.
  /// If the user has not entered these values, the Google Calendar screen shows us the config panel
  /// </summary>
  [Serializable]
  public class PlugInSettings : RENMETIX.Common.Xml.IC3XmlSerializer
  {
    private string _UserID = string.Empty;
    private string _Password = string.Empty;
    private string _SelectedEventTimeRange = string.Empty;
    private string _SelectedSortEventMethod = string.Empty;
    private string _SelectedCalendarTitle = string.Empty;
    /// <summary>
    /// Defaults to true until the user has chosen a display mode.
    /// </summary>
    private bool _LastUsedCalendarDisplay = true;
    /// <summary>
    /// Times use 12-hour format unless the user turns on 24-hour format.
    /// </summary>
    private bool _TimeFormatIs24Hour = false;
    private string _SelectedCalendarEventLink = string.Empty;

    public string SelectedCalendarEventLink
    {
      get { return _SelectedCalendarEventLink; }
      set { _SelectedCalendarEventLink = value; }
    }

    /// <summary>
    /// Used to set the view state the calendar was in when the user last was on the screen
    /// i.e. only shows future events or shows all events for the selected event time range
    /// </summary>
    public bool LastUsedCalendarDisplay
    {
      get { return _LastUsedCalendarDisplay; }
      set { _LastUsedCalendarDisplay = value; }
    }

    /// <summary>
    /// Defaults to showing 12hour time formats but has the ability to show the time in 24 hour format
    /// </summary>
    public bool TimeFormatIs24Hour
    {
      get { return _TimeFormatIs24Hour; }
      set { _TimeFormatIs24Hour = value; }
    }

    /// <summary>
    /// User's last selected calendar title
    /// </summary>
    public string SelectedCalendarTitle
    {
      get { return _SelectedCalendarTitle; }
      set { _SelectedCalendarTitle = value; }
    }

    /// <summary>
    /// User's last selected sort Event Method
    /// </summary>
    public string SelectedSortEventMethod
    {
      get { return _SelectedSortEventMethod; }
      set { _SelectedSortEventMethod = value; }
    }

    /// <summary>
    /// User's last selected event time range
    /// </summary>
    public string SelectedEventTimeRange
    {
      get { return _SelectedEventTimeRange; }
      set { _SelectedEventTimeRange = value; }
    }

    /// <summary>
    /// Google UserID
    /// </summary>
    public string UserID
    {
      get { return _UserID; }
      set { _UserID = value; }
    }

    /// <summary>
    /// Google Password
    /// </summary>
    public string Password
    {
      get { return _Password; }
      set { _Password = value; }
    }


    /// <summary>
    /// The file name is fixed, so every load and save uses the same file in the MediaPortal
    /// configuration folder.
    /// </summary>
    public static string GetPath(C3TraceSession Trace)
    {
      string FileName = "C3.MediaPortal.GoogleCalendar.xml";
      string path = String.Format("{0}{1}{2}",
                                  global::MediaPortal.Configuration.Config.GetDirectoryInfo(global::MediaPortal.Configuration.Config.Dir.Config).FullName,
                                  Path.DirectorySeparatorChar,
                                  FileName);
      Trace.LogValue(Level.Verbose, "Plugin settings path", path);
      return path;
    }


    /// <summary>
    /// Returns the stored settings, or on first run writes a default file and returns defaults; any
    /// failure is traced and rethrown.
    /// </summary>
    public static PlugInSettings Load(C3TraceSession Trace)
    {
      try
      {
        Trace.EnterMethod(Level.Debug);
        PlugInSettings settings = null;
        string path = GetPath(Trace);
        if (File.Exists(path))
        {
          settings = C3XmlSerializer<PlugInSettings>.Load(path, SerializedFormat.Document); // Load it from C3XmlSerializer (handles decryption if necessary)
        }
        else // If this is the first time - create a default setting
        {
          settings = new PlugInSettings();
          C3XmlSerializer<PlugInSettings>.Save(settings, path);
          // After Save, BeforeSerialization has turned Password into the "C3Crypto=" prefixed form
          // on this object; clearing it stops the configuration screen from showing that text as
          // the password.
          settings.Password = string.Empty; // Empty out the encrypted password for to do configuration screen
        }
        Trace.LogObject(Level.Verbose, "Plugin settings object", ForLogging(settings));
        return settings;
      }
      catch (Exception ex)
      {
        Trace.LogException(ex);
        throw;
      }
      finally
      {
        Trace.LeaveMethod(Level.Debug);
      }
    }


    /// <summary>
    /// Traces a copy with the password blanked, then writes the file, which encrypts Password on
    /// the passed object.
    /// </summary>
    public static void Save(C3TraceSession Trace, PlugInSettings settings)
    {
      try
      {
        Trace.EnterMethod(Level.Debug);
        Trace.LogObject(Level.Verbose, "Plugin settings object", ForLogging(settings));
        string path = GetPath(Trace);
        // Save it to disk
        C3XmlSerializer<PlugInSettings>.Save(settings, path, SerializedFormat.Document);
      }
      catch (Exception ex)
      {
        Trace.LogException(ex);
        throw;
      }
      finally
      {
        Trace.LeaveMethod(Level.Debug);
      }
    }

    private static PlugInSettings ForLogging(PlugInSettings settings)
    {
      if (settings == null)
        return null;
      // MemberwiseClone gives a shallow copy, so blanking Password here leaves the caller's object
      // untouched while keeping the password out of the trace log.
      PlugInSettings copy = (PlugInSettings)settings.MemberwiseClone();
      copy.Password = string.Empty;
      return copy;
    }

    #region Implementation of RENMETIX.Common.Xml.IC3XmlSerializer

    void RENMETIX.Common.Xml.IC3XmlSerializer.AfterDeserialization(C3XmlDeserializeEventArgs e)
    {
      try
      {
        // Only a value carrying the "C3Crypto=" prefix is decrypted; a value without it is kept as
        // read, so a plain-text password in the file still loads.
        if (this.Password.StartsWith("C3Crypto=") == true)
        {
          string decPassword = C3Crypto.DecryptString(this.Password.Substring("C3Crypto=".Length));
          this.Password = decPassword;
        }
      }
      catch
      {
        // A password that fails to decrypt becomes empty, so loading still succeeds and the user
        // has to enter the password again.
        this.Password = string.Empty;
      }
    }

    void RENMETIX.Common.Xml.IC3XmlSerializer.BeforeSerialization()
    {
      try
      {
        // The prefix check keeps an already encrypted value from being encrypted a second time
        // when an object is saved more than once.
        if (this.Password.StartsWith("C3Crypto=") == false)
        {
          string encPassword = C3Crypto.EncryptString(this.Password);
          // This changes the live object, so after saving, Password holds the prefixed ciphertext
          // until the settings are loaded again.
          this.Password = "C3Crypto=" + encPassword;
        }
      }
      catch
      {
      }
    }

    void RENMETIX.Common.Xml.IC3XmlSerializer.OnDeserializeUnknownAttribute(XmlAttributeEventArgs e)
    {
    }

    void RENMETIX.Common.Xml.IC3XmlSerializer.OnDeserializeUnknownElement(XmlElementEventArgs e)
    {
    }

    void RENMETIX.Common.Xml.IC3XmlSerializer.OnDeserializeUnknownNode(XmlNodeEventArgs e)
    {
    }

    void RENMETIX.Common.Xml.IC3XmlSerializer.OnDeserializeUnreferencedObject(UnreferencedObjectEventArgs e)
    {
    }
    #endregion
  }
}
