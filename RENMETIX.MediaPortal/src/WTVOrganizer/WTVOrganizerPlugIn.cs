/*
 * Answers MediaPortal's setup queries with fixed values and, in ShowPlugin, opens the settings
 * form modally with the plug-in's name, version text and the shared trace session; an error there
 * is traced and shown in a message box instead of being thrown.
 */
namespace RENMETIX.MediaPortal.WTVOrganizer
{
  using System;
  using global::MediaPortal.GUI.Library;
  using RENMETIX.Diagnostics;
  using RENMETIX.Diagnostics.SmartInspect;

  /// <summary>
  /// The entry that MediaPortal's configuration lists for the WTV Organizer; its setup is the
  /// settings dialog. It has no window of its own.
  /// </summary>
  public class WTVOrganizerPlugIn : ISetupForm
  {
    private static C3TraceSession _trace = null;
    public static C3TraceSession Trace
    {
      get
      {
        // Made on first read and then shared by every instance; it takes Si's level and activity
        // as they are at that moment.
        if (_trace == null)
          _trace = C3TraceSession.CreateSession(C3Trace.Si, @"WTVOrganizer Plugin");
        return _trace;
      }
    }

    public string PluginName()
    {
      return "WTV Organizer";
    }

    public string Description()
    {
      return "WTV Organizer Plugin, " + this.PluginVersion;
    }

    public string Author()
    {
      return "Sam Example";
    }

    public void ShowPlugin()
    {
      try
      {
        Trace.EnterMethod(Level.Debug);
        frmSettings frm = new frmSettings(this.PluginName(), this.PluginVersion, Trace);
        frm.ShowDialog();
      }
      catch (Exception ex)
      {
        // CurrentMethodNameClass, read here, names ShowPlugin itself, so the entry starts with
        // "WTVOrganizerPlugIn.ShowPlugin: ".
        Trace.LogException(C3Trace.CurrentMethodNameClass + @": " + ex.Message, ex);
        System.Windows.Forms.MessageBox.Show(ex.Message, this.PluginName() + " - Show Plugin Error");
      }
      finally
      {
        Trace.LeaveMethod(Level.Debug);
      }
    }

    public bool CanEnable()
    {
      return true;
    }

    public int GetWindowId()
    {
      return -1;
    }

    public bool DefaultEnabled()
    {
      return true;
    }

    public bool HasSetup()
    {
      return true;
    }

    public bool GetHome(out string buttonText, out string buttonImage, out string buttonImageFocus, out string pictureImage)
    {
      buttonText = string.Empty;
      buttonImage = string.Empty;
      buttonImageFocus = string.Empty;
      pictureImage = string.Empty;
      // Returning false asks for no home-screen button; the out values are filled only because C#
      // requires every out parameter to be set.
      return false;
    }

    public string PluginVersion
    {
      // The version of the assembly this class is built into, which Description also shows.
      get { return "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
    }
  }
}
