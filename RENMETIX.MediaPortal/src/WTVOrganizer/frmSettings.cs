/*
 * Edits the plugin's settings in a dialog: OnLoad loads them and fills the controls, and the add,
 * remove and browse buttons edit the path list. Save checks the scan interval, copies the control
 * values back and writes them. IsDirty links the handlers to OnClosing, which asks before
 * discarding unsaved changes. Every handler pairs Trace.EnterMethod with Trace.LeaveMethod in a
 * finally block and logs exceptions instead of letting them escape.
 */
namespace RENMETIX.MediaPortal.WTVOrganizer
{
  using System;
  using System.Windows.Forms;
  using RENMETIX.Diagnostics;
  using RENMETIX.Diagnostics.SmartInspect;

  public partial class frmSettings : Form
  {
    /// <summary>
    /// Only the add and remove handlers set this, a successful save clears it, and OnClosing reads
    /// it.
    /// </summary>
    private bool IsDirty = false;

    /// <summary>
    /// Filled in OnLoad, and the save and browse handlers read and change it afterwards.
    /// </summary>
    public PlugInSettings PlugInSettings;
    private C3TraceSession Trace;
    private string PluginName = string.Empty;

    public frmSettings(string pluginName, string pluginVersion, C3TraceSession trace)
      : base()
    {
      InitializeComponent();
      this.PluginName = pluginName;
      this.Trace = trace;
      // Replaces the designer's title, so the window shows the plugin name and version.
      this.Text = pluginName + ", " + pluginVersion;
    }

    protected override void OnLoad(EventArgs e)
    {
      try
      {
        Trace.EnterMethod();
        this.PlugInSettings = PlugInSettings.Load(Trace);
        this.txtScanInterval.Text = this.PlugInSettings.ScanInterval.ToString();
        this.chkTestMode.Checked = this.PlugInSettings.IsTestMode;
        this.lstWTVPaths.Items.Clear();
        foreach (string path in this.PlugInSettings.RecordedTVPaths)
        {
          this.lstWTVPaths.Items.Add(path);
        }
      }
      catch (Exception ex)
      {
        Trace.LogException(ex);
      }
      finally
      {
        Trace.LeaveMethod();
      }
    }

    protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
    {
      try
      {
        Trace.EnterMethod();
        if (IsDirty)
        {
          Trace.LogVerbose("Changes not saved - prompting user to cancel exit");
          // Button2 makes No the default, so pressing Enter keeps the form open.
          DialogResult dialogResult = MessageBox.Show("Changes have not been saved!\n\nDo you really want to exit without saving?", PluginName + " - Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
          if (dialogResult == DialogResult.No)
          {
            e.Cancel = true;
          }
        }
      }
      catch (Exception ex)
      {
        Trace.LogException(ex);
      }
      finally
      {
        Trace.LeaveMethod();
      }
    }

    private void butSave_Click(object sender, EventArgs e)
    {
      try
      {
        Trace.EnterMethod();
        Trace.LogVerbose("Saving settings to xml file ...");

        // validate scan interval ...
        int scanInterval = 0;
        // A failed parse leaves 0, so non-numeric text fails the check below like any value under
        // 15, and 14 is rejected while 15 is accepted.
        Int32.TryParse(this.txtScanInterval.Text, out scanInterval);
        if (scanInterval < 15)
        {
          this.txtScanInterval.Focus();
          // The throw skips the saving steps and lands in the catch, which shows the message and
          // leaves the form open.
          throw new Exception("Scan interval must be numeric, and greater than 15 minutes!");
        }

        // update the plugin settings ...
        this.PlugInSettings.ScanInterval = scanInterval;
        this.PlugInSettings.IsTestMode = this.chkTestMode.Checked;

        // The list box contents replace the stored paths entirely, in list order.
        this.PlugInSettings.RecordedTVPaths.Clear();
        foreach (string path in this.lstWTVPaths.Items)
        {
          this.PlugInSettings.RecordedTVPaths.Add(path);
        }

        PlugInSettings.Save(Trace, this.PlugInSettings);

        // Cleared before Close, so OnClosing does not ask about changes that were just saved.
        IsDirty = false;
        MessageBox.Show("Plugin settings were saved.", PluginName + " Settings Saved");
        Trace.LogVerbose("Plugin settings were saved.");
        this.Close();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Could not save plugin settings!\n\n" + ex.Message, PluginName + " - Save Error");
        Trace.LogException(ex);
      }
      finally
      {
        Trace.LeaveMethod();
      }
    }

    private void butAdd_Click(object sender, EventArgs e)
    {
      try
      {
        Trace.EnterMethod();
        // Surrounding spaces are trimmed, and the path is not checked for existence or duplicates.
        string path = this.txtWTVPath.Text.Trim();
        if (path.Length == 0)
        {
          MessageBox.Show("Please enter or select a recorded tv path first ...", PluginName + " - Validation Error");
          this.txtWTVPath.Focus();
          return;
        }

        this.lstWTVPaths.Items.Add(path);
        IsDirty = true;
        Trace.LogValue(Level.Verbose, "Adding new path", path);
      }
      catch (Exception ex)
      {
        Trace.LogException(ex);
      }
      finally
      {
        Trace.LeaveMethod();
      }
    }

    private void butRemove_Click(object sender, EventArgs e)
    {
      try
      {
        Trace.EnterMethod();
        Trace.LogVerbose("Removing selected items.");

        // Selected items are copied first, since removing them from Items while walking
        // SelectedItems would change the collection being walked.
        System.Collections.ArrayList removePathList = new System.Collections.ArrayList();
        foreach (var listItem in this.lstWTVPaths.SelectedItems)
        {
          removePathList.Add(listItem);
        }

        foreach (var listItem in removePathList)
        {
          Trace.LogValue(Level.Verbose, "Removing path", listItem);
          this.lstWTVPaths.Items.Remove(listItem);
        }

        // Set even when nothing was selected.
        IsDirty = true;
      }
      catch (Exception ex)
      {
        Trace.LogException(ex);
      }
      finally
      {
        Trace.LeaveMethod();
      }
    }

    private void butWTVPath_Click(object sender, EventArgs e)
    {
      FolderBrowserDialog dialog = null;
      try
      {
        Trace.EnterMethod();
        Trace.LogVerbose("Browsing for path ...");

        // open "FolderBrowserDialog" to choose folder containing WMC7 Recording TV files ...
        dialog = new FolderBrowserDialog();
        dialog.Description = "Choose WMC7 Recorded TV Folder ...";
        // After a choice, InitialDirectory is updated in the settings object, so the next browse
        // starts from that folder.
        dialog.SelectedPath = this.PlugInSettings.InitialDirectory;
        dialog.ShowNewFolderButton = true;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
          this.txtWTVPath.Text = dialog.SelectedPath;
          this.PlugInSettings.InitialDirectory = dialog.SelectedPath;
          Trace.LogValue(Level.Verbose, "Selected path", dialog.SelectedPath);
        }
      }
      catch (Exception ex)
      {
        Trace.LogException(ex);
      }
      finally
      {
        if (dialog != null)
        {
          // Disposed in finally, so the dialog is released even if showing it throws.
          dialog.Dispose();
        }

        Trace.LeaveMethod();
      }
    }
  }
}
