/*
 * Drives the WTV Organizer setup dialog inside a MediaPortal session. DialogScript steps act on
 * the forms that open, message boxes are recorded as "caption: text" and answered from a queue,
 * and stored plug-in settings are read back to see what was saved. The tests cover a save that is
 * reopened with its values, refused scan intervals, and adding, removing and browsing for paths,
 * followed by closing with unsaved changes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENMETIX.MediaPortal.WTVOrganizer;
using Xunit;

namespace RENMETIX.Tests
{
  public class WTVOrganizerTests
  {
    private static MediaPortalSession Started()
    {
      // The session loads the plug-in assembly by file name and is started before setup runs.
      MediaPortalSession session = new MediaPortalSession("RENMETIX.MediaPortal.dll");
      session.Start();
      return session;
    }

    /// <summary>Clicks a button, showing its tab first as a user would.</summary>
    private static void Click(Form form, string button)
    {
      Control control = DialogScript.Find(form, button);
      // PerformClick does nothing for a button that cannot be selected, and a button on a hidden
      // tab page is not visible, so its page is shown first.
      if (control.Parent is TabPage) ((TabControl)control.Parent.Parent).SelectedTab = (TabPage)control.Parent;
      ((Button)control).PerformClick();
    }

    [Fact]
    public void SetupSavesTheSettingsAndTheNextOpeningShowsThem()
    {
      MediaPortalSession session = Started();
      DialogScript script = new DialogScript()
        .Then(form => { DialogScript.Find(form, "txtScanInterval").Text = "45"; ((CheckBox)DialogScript.Find(form, "chkTestMode")).Checked = true; DialogScript.Find(form, "txtWTVPath").Text = "/srv/tv"; Click(form, "butAdd"); })
        .Then(form => Click(form, "butSave"));
      // "setup 0" opens the setup dialog the steps act on; the only message expected is the save
      // confirmation.
      script.Run(() => session.Run("setup 0"));
      Assert.Equal(new[] { "WTV Organizer Settings Saved: Plugin settings were saved." }, script.Messages.ToArray());

      string interval = null, paths = null;
      bool testmode = false;
      // A second opening reads the controls back without saving, so the values must have come from
      // storage.
      new DialogScript().Then(form =>
      {
        interval = DialogScript.Find(form, "txtScanInterval").Text;
        testmode = ((CheckBox)DialogScript.Find(form, "chkTestMode")).Checked;
        paths = string.Join(",", ((ListBox)DialogScript.Find(form, "lstWTVPaths")).Items.Cast<string>());
        form.Close();
      }).Run(() => session.Run("setup 0"));
      Assert.Equal("45", interval);
      Assert.True(testmode);
      Assert.Equal("/srv/tv", paths);
    }

    [Fact]
    public void ScanIntervalUnderFifteenOrNotANumberIsRefused()
    {
      MediaPortalSession session = Started();
      DialogScript script = new DialogScript()
        .Then(form => { DialogScript.Find(form, "txtScanInterval").Text = "14"; Click(form, "butSave"); })
        .Then(form => { DialogScript.Find(form, "txtScanInterval").Text = "often"; Click(form, "butSave"); })
        .Then(form => form.Close());
      script.Run(() => session.Run("setup 0"));
      Assert.Equal(2, script.Messages.Count);
      // "14" is under the limit and "often" is not a number; both saves give the same error and
      // the dialog stays open for the next step.
      Assert.All(script.Messages, message => Assert.Equal("WTV Organizer - Save Error: Could not save plugin settings!\n\nScan interval must be numeric, and greater than 15 minutes!", message));
      // After the refused saves, the stored interval is still 30.
      Assert.Equal(30, PlugInSettings.Load(WTVOrganizerPlugIn.Trace).ScanInterval);
    }

    [Fact]
    public void PathsAreAddedRemovedAndBrowsedForAndUnsavedChangesAskBeforeClosing()
    {
      MediaPortalSession session = Started();
      PlugInSettings settings = PlugInSettings.Load(WTVOrganizerPlugIn.Trace);
      // Saved before setup runs so the dialog loads it; the temporary path's trailing slash is
      // trimmed off.
      settings.InitialDirectory = Path.GetTempPath().TrimEnd('/');
      PlugInSettings.Save(WTVOrganizerPlugIn.Trace, settings);

      ListBox list = null;
      DialogScript script = new DialogScript()
        .Then(form => { list = (ListBox)DialogScript.Find(form, "lstWTVPaths"); DialogScript.Find(form, "txtWTVPath").Text = " "; Click(form, "butAdd"); })
        .Then(form => Click(form, "butWTVPath"))
        .Then(form => form.DialogResult = DialogResult.OK)
        .Then(form => { Click(form, "butAdd"); DialogScript.Find(form, "txtWTVPath").Text = "/srv/other"; Click(form, "butAdd"); })
        .Then(form => { list.SelectedIndex = 0; Click(form, "butRemove"); })
        .Then(form => form.Close())
        .Then(form => form.Close());
      // Answers go in order to the validation message, then No to the first unsaved-changes
      // prompt, which keeps the dialog open for the second Close, then Yes to the second prompt.
      script.Answers.Enqueue(DialogResult.OK);
      script.Answers.Enqueue(DialogResult.No);
      script.Answers.Enqueue(DialogResult.Yes);
      script.Run(() => session.Run("setup 0"));

      Assert.Equal("WTV Organizer - Validation Error: Please enter or select a recorded tv path first ...", script.Messages[0]);
      Assert.Equal(3, script.Messages.Count);
      Assert.StartsWith("WTV Organizer - Confirm: Changes have not been saved!", script.Messages[2]);
      // Of the browsed path and "/srv/other", the one at index 0 was removed, leaving only the
      // typed path.
      Assert.Equal(new[] { "/srv/other" }, list.Items.Cast<string>());
      // Nothing was saved, so the stored path list is still empty.
      Assert.Empty(PlugInSettings.Load(WTVOrganizerPlugIn.Trace).RecordedTVPaths);
    }
  }
}
