using System;
using System.Windows.Forms;
using RENMETIX.Diagnostics;
using RENMETIX.GoogleData.Calendar;
using RENMETIX.Diagnostics.SmartInspect;

namespace RENMETIX.MediaPortal.GoogleCalendar {

    /// <summary>
    /// Settings dialog of the plugin.
    /// </summary>
    public class frmSettings : System.Windows.Forms.Form {
        private System.Windows.Forms.Button butSave;
        private System.Windows.Forms.TabPage tabPageAuth;
        private System.Windows.Forms.Button butAuthTest;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserID;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TabPage tabGeneralOptions;
        private System.Windows.Forms.CheckBox chkTimeFormatIs24Hour;
        private System.Windows.Forms.CheckBox chkLastUsedCalendarDisplay;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set by Settings_Changed whenever any of the four inputs changes; OnClosing asks before
        /// closing while it is true.
        /// </summary>
        private bool IsDirty = false;
        public PlugInSettings PlugInSettings = null;
        private C3TraceSession Trace;

        //=== protected methods -------------------------------------------------
        protected override void Dispose(bool disposing) {
            // components owns toolTip1, so disposing it also releases the tooltip.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each input gets its starting value before its change handler is attached, so building
        /// the form does not set IsDirty.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.butSave = new System.Windows.Forms.Button();
			this.tabPageAuth = new System.Windows.Forms.TabPage();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUserID = new System.Windows.Forms.Label();
			this.butAuthTest = new System.Windows.Forms.Button();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabGeneralOptions = new System.Windows.Forms.TabPage();
			this.chkLastUsedCalendarDisplay = new System.Windows.Forms.CheckBox();
			this.chkTimeFormatIs24Hour = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabPageAuth.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabGeneralOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// butSave
			// 
			this.butSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.butSave.Location = new System.Drawing.Point(383, 213);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(58, 23);
			this.butSave.TabIndex = 100;
			this.butSave.Text = "Save";
			this.butSave.UseVisualStyleBackColor = true;
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// tabPageAuth
			// 
			this.tabPageAuth.Controls.Add(this.txtPassword);
			this.tabPageAuth.Controls.Add(this.lblPassword);
			this.tabPageAuth.Controls.Add(this.lblUserID);
			this.tabPageAuth.Controls.Add(this.butAuthTest);
			this.tabPageAuth.Controls.Add(this.txtUserID);
			this.tabPageAuth.Location = new System.Drawing.Point(4, 22);
			this.tabPageAuth.Name = "tabPageAuth";
			this.tabPageAuth.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAuth.Size = new System.Drawing.Size(422, 169);
			this.tabPageAuth.TabIndex = 0;
			this.tabPageAuth.Text = "Google Authentication";
			this.tabPageAuth.UseVisualStyleBackColor = true;
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(91, 34);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(151, 20);
			this.txtPassword.TabIndex = 11;
			this.txtPassword.Text = "yourpassword";
			this.toolTip1.SetToolTip(this.txtPassword, "Your Google account user-id, which is usually your full GMAIL.COM address (ie you" +
					"rname@gmail.com).");
			this.txtPassword.TextChanged += new System.EventHandler(this.Settings_Changed);
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(4, 34);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(70, 23);
			this.lblPassword.TabIndex = 13;
			this.lblPassword.Text = "Password";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblUserID
			// 
			this.lblUserID.Location = new System.Drawing.Point(4, 11);
			this.lblUserID.Name = "lblUserID";
			this.lblUserID.Size = new System.Drawing.Size(70, 23);
			this.lblUserID.TabIndex = 12;
			this.lblUserID.Text = "User-ID";
			this.lblUserID.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// butAuthTest
			// 
			this.butAuthTest.Location = new System.Drawing.Point(91, 60);
			this.butAuthTest.Name = "butAuthTest";
			this.butAuthTest.Size = new System.Drawing.Size(51, 24);
			this.butAuthTest.TabIndex = 12;
			this.butAuthTest.Text = "Test";
			this.toolTip1.SetToolTip(this.butAuthTest, "Test Google Authentication credentials ...");
			this.butAuthTest.UseVisualStyleBackColor = true;
			this.butAuthTest.Click += new System.EventHandler(this.butAuthTest_Click);
			// 
			// txtUserID
			// 
			this.txtUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtUserID.Location = new System.Drawing.Point(91, 8);
			this.txtUserID.Name = "txtUserID";
			this.txtUserID.Size = new System.Drawing.Size(324, 20);
			this.txtUserID.TabIndex = 10;
			this.txtUserID.Text = "youremail@gmail.com";
			this.toolTip1.SetToolTip(this.txtUserID, "Your Google account user-id, which is usually your full GMAIL.COM address (ie you" +
					"rname@gmail.com).");
			this.txtUserID.TextChanged += new System.EventHandler(this.Settings_Changed);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPageAuth);
			this.tabControl1.Controls.Add(this.tabGeneralOptions);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(430, 195);
			this.tabControl1.TabIndex = 1;
			// 
			// tabGeneralOptions
			// 
			this.tabGeneralOptions.Controls.Add(this.chkLastUsedCalendarDisplay);
			this.tabGeneralOptions.Controls.Add(this.chkTimeFormatIs24Hour);
			this.tabGeneralOptions.Location = new System.Drawing.Point(4, 22);
			this.tabGeneralOptions.Margin = new System.Windows.Forms.Padding(2);
			this.tabGeneralOptions.Name = "tabGeneralOptions";
			this.tabGeneralOptions.Size = new System.Drawing.Size(422, 169);
			this.tabGeneralOptions.TabIndex = 1;
			this.tabGeneralOptions.Text = "General Options";
			this.tabGeneralOptions.UseVisualStyleBackColor = true;
			// 
			// chkLastUsedCalendarDisplay
			// 
			this.chkLastUsedCalendarDisplay.AutoSize = true;
			this.chkLastUsedCalendarDisplay.Location = new System.Drawing.Point(4, 32);
			this.chkLastUsedCalendarDisplay.Margin = new System.Windows.Forms.Padding(2);
			this.chkLastUsedCalendarDisplay.Name = "chkLastUsedCalendarDisplay";
			this.chkLastUsedCalendarDisplay.Size = new System.Drawing.Size(213, 17);
			this.chkLastUsedCalendarDisplay.TabIndex = 15;
			this.chkLastUsedCalendarDisplay.Text = "Display last used calendar on initial load";
			this.toolTip1.SetToolTip(this.chkLastUsedCalendarDisplay, "If checked, the last selected calendar will be queried for events in the specifie" +
					"d time frame.");
			this.chkLastUsedCalendarDisplay.UseVisualStyleBackColor = true;
			this.chkLastUsedCalendarDisplay.CheckedChanged += new System.EventHandler(this.Settings_Changed);
			// 
			// chkTimeFormatIs24Hour
			// 
			this.chkTimeFormatIs24Hour.AutoSize = true;
			this.chkTimeFormatIs24Hour.Location = new System.Drawing.Point(4, 11);
			this.chkTimeFormatIs24Hour.Margin = new System.Windows.Forms.Padding(2);
			this.chkTimeFormatIs24Hour.Name = "chkTimeFormatIs24Hour";
			this.chkTimeFormatIs24Hour.Size = new System.Drawing.Size(167, 17);
			this.chkTimeFormatIs24Hour.TabIndex = 14;
			this.chkTimeFormatIs24Hour.Text = "Format times in 24 hour format";
			this.toolTip1.SetToolTip(this.chkTimeFormatIs24Hour, "If checked, times will be formatted using 00-23; otherwise, 00-12 with AM/PM indi" +
					"cator.");
			this.chkTimeFormatIs24Hour.UseVisualStyleBackColor = true;
			this.chkTimeFormatIs24Hour.CheckedChanged += new System.EventHandler(this.Settings_Changed);
			// 
			// frmSettings
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(454, 243);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.butSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 199);
			this.Name = "frmSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PlugIn Settings GUI";
			this.tabPageAuth.ResumeLayout(false);
			this.tabPageAuth.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabGeneralOptions.ResumeLayout(false);
			this.tabGeneralOptions.PerformLayout();
			this.ResumeLayout(false);

        }

        //=== public methods ----------------------------------------------------
        private string PluginName = string.Empty;
        public frmSettings(string pluginName, string pluginVersion, C3TraceSession trace) {
            InitializeComponent();
            PluginName = pluginName;
            Trace = trace;
            this.Text = "   " + pluginName + ", " + pluginVersion;
        }

        override protected void OnLoad(EventArgs e) {
            try {
                Trace.EnterMethod();
                this.PlugInSettings = PlugInSettings.Load(Trace);
                txtUserID.Text = this.PlugInSettings.UserID;
                txtPassword.Text = this.PlugInSettings.Password;
                chkTimeFormatIs24Hour.Checked = this.PlugInSettings.TimeFormatIs24Hour;
                chkLastUsedCalendarDisplay.Checked = this.PlugInSettings.LastUsedCalendarDisplay;
                // Filling the controls above fires Settings_Changed, so the flag is cleared last
                // or the form would always count as changed.
                IsDirty = false;
            } catch (Exception ex) {
                Trace.LogException(ex);
                // Gives butSave_Click an object to write into, so saving after a failed load
                // writes fresh settings.
                this.PlugInSettings = new PlugInSettings();
                MessageBox.Show("Could not load plugin settings!\n\n" + ex.Message, PluginName + " - Load Error");
            } finally {
                Trace.LeaveMethod();
            }
        }

        /// <summary>
        /// Answering No, the default button, cancels the close and keeps the edits. Answering Yes,
        /// or having no edits, lets the form close.
        /// </summary>
        override protected void OnClosing(System.ComponentModel.CancelEventArgs e) {
            try {
                Trace.EnterMethod();
                if (IsDirty) {
                    Trace.LogVerbose("Changes not saved - prompting user to cancel exit");
                    DialogResult result = MessageBox.Show("Changes have not been saved!\n\nDo you really want to exit without saving?", PluginName + " - Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.No) {
                        e.Cancel = true;
                    }
                }
            } catch (Exception ex) {
                Trace.LogException(ex);
            } finally {
                Trace.LeaveMethod();
            }
        }

        /// <summary>
        /// On failure the form stays open and IsDirty keeps its value, so the edits are not lost.
        /// </summary>
        private void butSave_Click(object sender, EventArgs e) {
            try {
                Trace.EnterMethod();
                Trace.LogVerbose("Saving settings to xml file ...");
                this.PlugInSettings.UserID = txtUserID.Text;
                this.PlugInSettings.Password = txtPassword.Text;
                this.PlugInSettings.TimeFormatIs24Hour = chkTimeFormatIs24Hour.Checked;
                this.PlugInSettings.LastUsedCalendarDisplay = chkLastUsedCalendarDisplay.Checked;
                GoogleCalendar.PlugInSettings.Save(Trace, this.PlugInSettings);
                // Cleared before Close so OnClosing does not ask about changes that were just
                // saved.
                IsDirty = false;
                MessageBox.Show("Plugin settings were saved.", this.PluginName + " Settings Saved");
                Trace.LogVerbose("Plugin settings were saved.");
                this.Close();
            } catch (Exception ex) {
                Trace.LogException(ex);
                MessageBox.Show("Could not save plugin settings!\n\n" + ex.Message, PluginName + " - Save Error");
            } finally {
                Trace.LeaveMethod();
            }
        }

        /// <summary>
        /// Shared by both text boxes and both check boxes; it only marks the form, and nothing is
        /// saved until Save is pressed.
        /// </summary>
        private void Settings_Changed(object sender, EventArgs e) {
            IsDirty = true;
        }

        /// <summary>
        /// Uses the values typed into the boxes rather than the stored settings, so credentials can
        /// be checked before saving. It changes neither the settings nor IsDirty.
        /// </summary>
        private void butAuthTest_Click(object sender, EventArgs e) {
            try {
                Trace.EnterMethod();
                Trace.LogVerbose("Testing Google authentication ...");
                Google.GData.Calendar.CalendarService cs = RENMETIX.GoogleData.Calendar.C3CalendarHelper.GetService("MediaPortal", txtUserID.Text, txtPassword.Text);
                Trace.LogObject(Level.Verbose, "Google Service object", cs);
                C3CalendarEntryCollection list = RENMETIX.GoogleData.Calendar.C3CalendarHelper.GetAllCalendars(cs, null, null);
                Trace.LogObject(Level.Verbose, "Google Calendars for user", list);
                string calendarsList = "\n\nYour Calendars:\n\n";
                foreach (C3CalendarEntry calendar in list) {
                    // One title per line. No calendars gives only the heading.
                    calendarsList += calendar.Title + "\n";
                }
                MessageBox.Show("Google Authentication Test was successful!" + calendarsList, PluginName + " - Success");
            } catch (Exception ex) {
                Trace.LogException(ex);
                MessageBox.Show("Google Authentication Test failed!\n\n" + ex.Message, PluginName + " - Failed!");
            } finally {
                Trace.LeaveMethod();
            }
        }
    }
}
