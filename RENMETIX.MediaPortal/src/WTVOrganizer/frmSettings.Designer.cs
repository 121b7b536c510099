namespace RENMETIX.MediaPortal.WTVOrganizer
{
  partial class frmSettings
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.butSave = new System.Windows.Forms.Button();
      this.tabPageWTVPaths = new System.Windows.Forms.TabPage();
      this.butRemove = new System.Windows.Forms.Button();
      this.butAdd = new System.Windows.Forms.Button();
      this.butWTVPath = new System.Windows.Forms.Button();
      this.lstWTVPaths = new System.Windows.Forms.ListBox();
      this.txtWTVPath = new System.Windows.Forms.TextBox();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.txtScanInterval = new System.Windows.Forms.TextBox();
      this.lblScanInterval = new System.Windows.Forms.Label();
      this.chkTestMode = new System.Windows.Forms.CheckBox();
      this.tabPageWTVPaths.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.SuspendLayout();
      // 
      // butSave
      // 
      this.butSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.butSave.Location = new System.Drawing.Point(498, 283);
      this.butSave.Name = "butSave";
      this.butSave.Size = new System.Drawing.Size(58, 23);
      this.butSave.TabIndex = 4;
      this.butSave.Text = "Save";
      this.butSave.UseVisualStyleBackColor = true;
      this.butSave.Click += new System.EventHandler(this.butSave_Click);
      // 
      // tabPageWTVPaths
      // 
      this.tabPageWTVPaths.Controls.Add(this.butRemove);
      this.tabPageWTVPaths.Controls.Add(this.butAdd);
      this.tabPageWTVPaths.Controls.Add(this.butWTVPath);
      this.tabPageWTVPaths.Controls.Add(this.lstWTVPaths);
      this.tabPageWTVPaths.Controls.Add(this.txtWTVPath);
      this.tabPageWTVPaths.Location = new System.Drawing.Point(4, 22);
      this.tabPageWTVPaths.Name = "tabPageWTVPaths";
      this.tabPageWTVPaths.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageWTVPaths.Size = new System.Drawing.Size(536, 239);
      this.tabPageWTVPaths.TabIndex = 0;
      this.tabPageWTVPaths.Text = "Recorded TV Paths";
      this.tabPageWTVPaths.UseVisualStyleBackColor = true;
      // 
      // butRemove
      // 
      this.butRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.butRemove.Image = RENMETIX.MediaPortal.WTVOrganizer.Properties.Resources.ItemRemove16;
      this.butRemove.Location = new System.Drawing.Point(507, 6);
      this.butRemove.Name = "butRemove";
      this.butRemove.Size = new System.Drawing.Size(26, 23);
      this.butRemove.TabIndex = 11;
      this.butRemove.Text = "<";
      this.toolTip1.SetToolTip(this.butRemove, "Remove selected path(s) from the list.");
      this.butRemove.UseVisualStyleBackColor = true;
      this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
      // 
      // butAdd
      // 
      this.butAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.butAdd.Image = RENMETIX.MediaPortal.WTVOrganizer.Properties.Resources.ItemAdd16;
      this.butAdd.Location = new System.Drawing.Point(475, 6);
      this.butAdd.Name = "butAdd";
      this.butAdd.Size = new System.Drawing.Size(26, 23);
      this.butAdd.TabIndex = 10;
      this.butAdd.Text = "<";
      this.toolTip1.SetToolTip(this.butAdd, "Add entered path to the list.");
      this.butAdd.UseVisualStyleBackColor = true;
      this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
      // 
      // butWTVPath
      // 
      this.butWTVPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.butWTVPath.Image = RENMETIX.MediaPortal.WTVOrganizer.Properties.Resources.Folder_Search;
      this.butWTVPath.Location = new System.Drawing.Point(443, 6);
      this.butWTVPath.Name = "butWTVPath";
      this.butWTVPath.Size = new System.Drawing.Size(26, 23);
      this.butWTVPath.TabIndex = 9;
      this.butWTVPath.Text = "...";
      this.toolTip1.SetToolTip(this.butWTVPath, "Browse for Recorded TV folder ...");
      this.butWTVPath.UseVisualStyleBackColor = true;
      this.butWTVPath.Click += new System.EventHandler(this.butWTVPath_Click);
      // 
      // lstWTVPaths
      // 
      this.lstWTVPaths.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lstWTVPaths.FormattingEnabled = true;
      this.lstWTVPaths.Location = new System.Drawing.Point(6, 34);
      this.lstWTVPaths.Name = "lstWTVPaths";
      this.lstWTVPaths.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lstWTVPaths.Size = new System.Drawing.Size(524, 199);
      this.lstWTVPaths.TabIndex = 8;
      // 
      // txtWTVPath
      // 
      this.txtWTVPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.txtWTVPath.Location = new System.Drawing.Point(6, 8);
      this.txtWTVPath.Name = "txtWTVPath";
      this.txtWTVPath.Size = new System.Drawing.Size(431, 20);
      this.txtWTVPath.TabIndex = 7;
      this.txtWTVPath.Text = "C:\\Users\\Public\\Recorded TV";
      this.toolTip1.SetToolTip(this.txtWTVPath, "Path to search for Windows 7 Media Center TV files.");
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPageWTVPaths);
      this.tabControl1.Location = new System.Drawing.Point(12, 12);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(544, 265);
      this.tabControl1.TabIndex = 7;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.txtScanInterval);
      this.tabPage1.Controls.Add(this.lblScanInterval);
      this.tabPage1.Controls.Add(this.chkTestMode);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(536, 239);
      this.tabPage1.TabIndex = 1;
      this.tabPage1.Text = "General";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // txtScanInterval
      // 
      this.txtScanInterval.Location = new System.Drawing.Point(88, 11);
      this.txtScanInterval.Name = "txtScanInterval";
      this.txtScanInterval.Size = new System.Drawing.Size(56, 20);
      this.txtScanInterval.TabIndex = 2;
      this.toolTip1.SetToolTip(this.txtScanInterval, "The number of minutes between scans.");
      // 
      // lblScanInterval
      // 
      this.lblScanInterval.AutoSize = true;
      this.lblScanInterval.Location = new System.Drawing.Point(12, 14);
      this.lblScanInterval.Name = "lblScanInterval";
      this.lblScanInterval.Size = new System.Drawing.Size(70, 13);
      this.lblScanInterval.TabIndex = 1;
      this.lblScanInterval.Text = "Scan Interval";
      // 
      // chkTestMode
      // 
      this.chkTestMode.AutoSize = true;
      this.chkTestMode.Location = new System.Drawing.Point(88, 37);
      this.chkTestMode.Name = "chkTestMode";
      this.chkTestMode.Size = new System.Drawing.Size(129, 17);
      this.chkTestMode.TabIndex = 0;
      this.chkTestMode.Text = "Developer Test Mode";
      this.toolTip1.SetToolTip(this.chkTestMode, "Leave this unchecked, as it should only be used by PlugIn developers!");
      this.chkTestMode.UseVisualStyleBackColor = true;
      // 
      // frmSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(568, 313);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.butSave);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(400, 300);
      this.Name = "frmSettings";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "PlugIn Settings GUI";
      this.tabPageWTVPaths.ResumeLayout(false);
      this.tabPageWTVPaths.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button butSave;
    private System.Windows.Forms.TabPage tabPageWTVPaths;
    private System.Windows.Forms.Button butRemove;
    private System.Windows.Forms.Button butAdd;
    private System.Windows.Forms.Button butWTVPath;
    private System.Windows.Forms.ListBox lstWTVPaths;
    private System.Windows.Forms.TextBox txtWTVPath;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TextBox txtScanInterval;
    private System.Windows.Forms.Label lblScanInterval;
    private System.Windows.Forms.CheckBox chkTestMode;
  }
}
