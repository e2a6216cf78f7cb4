namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
  partial class TrendLogGroupInfoDialog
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

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.txtStorageDate = new Infragistics.Win.Misc.UltraLabel();
      this.lblStorageDate = new Infragistics.Win.Misc.UltraLabel();
      this.txtNumberOfSamples = new Infragistics.Win.Misc.UltraLabel();
      this.lblNumberOfSamples = new Infragistics.Win.Misc.UltraLabel();
      this.txtNumberOfLogs = new Infragistics.Win.Misc.UltraLabel();
      this.lblNumberOfLogs = new Infragistics.Win.Misc.UltraLabel();
      this.txtLastTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.lblLastTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.txtFirstTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.lblFirstTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.txtDeviceId = new Infragistics.Win.Misc.UltraLabel();
      this.lblDeviceId = new Infragistics.Win.Misc.UltraLabel();
      this.txtDeviceName = new Infragistics.Win.Misc.UltraLabel();
      this.lblDeviceName = new Infragistics.Win.Misc.UltraLabel();
      this.txtName = new Infragistics.Win.Misc.UltraLabel();
      this.lblName = new Infragistics.Win.Misc.UltraLabel();
      this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.propertyTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.btnOk = new Infragistics.Win.Misc.UltraButton();
      this.ultraTabPageControl1.SuspendLayout();
      this.ultraTabPageControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.propertyTabs)).BeginInit();
      this.propertyTabs.SuspendLayout();
      this.SuspendLayout();
      // 
      // ultraTabPageControl1
      // 
      this.ultraTabPageControl1.Controls.Add(this.txtStorageDate);
      this.ultraTabPageControl1.Controls.Add(this.lblStorageDate);
      this.ultraTabPageControl1.Controls.Add(this.txtNumberOfSamples);
      this.ultraTabPageControl1.Controls.Add(this.lblNumberOfSamples);
      this.ultraTabPageControl1.Controls.Add(this.txtNumberOfLogs);
      this.ultraTabPageControl1.Controls.Add(this.lblNumberOfLogs);
      this.ultraTabPageControl1.Controls.Add(this.txtLastTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.lblLastTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.txtFirstTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.lblFirstTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.txtDeviceId);
      this.ultraTabPageControl1.Controls.Add(this.lblDeviceId);
      this.ultraTabPageControl1.Controls.Add(this.txtDeviceName);
      this.ultraTabPageControl1.Controls.Add(this.lblDeviceName);
      this.ultraTabPageControl1.Controls.Add(this.txtName);
      this.ultraTabPageControl1.Controls.Add(this.lblName);
      this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
      this.ultraTabPageControl1.Name = "ultraTabPageControl1";
      this.ultraTabPageControl1.Size = new System.Drawing.Size(540, 297);
      // 
      // txtStorageDate
      // 
      appearance50.BackColor = System.Drawing.SystemColors.Window;
      appearance50.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance50.TextVAlignAsString = "Middle";
      this.txtStorageDate.Appearance = appearance50;
      this.txtStorageDate.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtStorageDate.Location = new System.Drawing.Point(248, 43);
      this.txtStorageDate.Name = "txtStorageDate";
      this.txtStorageDate.Size = new System.Drawing.Size(278, 23);
      this.txtStorageDate.TabIndex = 62;
      // 
      // lblStorageDate
      // 
      appearance55.BackColor = System.Drawing.Color.Transparent;
      appearance55.TextVAlignAsString = "Middle";
      this.lblStorageDate.Appearance = appearance55;
      this.lblStorageDate.Location = new System.Drawing.Point(11, 44);
      this.lblStorageDate.Name = "lblStorageDate";
      this.lblStorageDate.Size = new System.Drawing.Size(100, 23);
      this.lblStorageDate.TabIndex = 61;
      this.lblStorageDate.Text = "Start Date";
      // 
      // txtNumberOfSamples
      // 
      appearance56.BackColor = System.Drawing.SystemColors.Window;
      appearance56.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance56.TextVAlignAsString = "Middle";
      this.txtNumberOfSamples.Appearance = appearance56;
      this.txtNumberOfSamples.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtNumberOfSamples.Location = new System.Drawing.Point(248, 248);
      this.txtNumberOfSamples.Name = "txtNumberOfSamples";
      this.txtNumberOfSamples.Size = new System.Drawing.Size(278, 23);
      this.txtNumberOfSamples.TabIndex = 60;
      // 
      // lblNumberOfSamples
      // 
      appearance58.BackColor = System.Drawing.Color.Transparent;
      appearance58.TextVAlignAsString = "Middle";
      this.lblNumberOfSamples.Appearance = appearance58;
      this.lblNumberOfSamples.Location = new System.Drawing.Point(11, 248);
      this.lblNumberOfSamples.Name = "lblNumberOfSamples";
      this.lblNumberOfSamples.Size = new System.Drawing.Size(162, 23);
      this.lblNumberOfSamples.TabIndex = 59;
      this.lblNumberOfSamples.Text = "Number of Samples";
      // 
      // txtNumberOfLogs
      // 
      appearance60.BackColor = System.Drawing.SystemColors.Window;
      appearance60.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance60.TextVAlignAsString = "Middle";
      this.txtNumberOfLogs.Appearance = appearance60;
      this.txtNumberOfLogs.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtNumberOfLogs.Location = new System.Drawing.Point(248, 218);
      this.txtNumberOfLogs.Name = "txtNumberOfLogs";
      this.txtNumberOfLogs.Size = new System.Drawing.Size(278, 23);
      this.txtNumberOfLogs.TabIndex = 58;
      // 
      // lblNumberOfLogs
      // 
      appearance59.BackColor = System.Drawing.Color.Transparent;
      appearance59.TextVAlignAsString = "Middle";
      this.lblNumberOfLogs.Appearance = appearance59;
      this.lblNumberOfLogs.Location = new System.Drawing.Point(11, 218);
      this.lblNumberOfLogs.Name = "lblNumberOfLogs";
      this.lblNumberOfLogs.Size = new System.Drawing.Size(218, 23);
      this.lblNumberOfLogs.TabIndex = 57;
      this.lblNumberOfLogs.Text = "Number of logged Data Points";
      // 
      // txtLastTimeStamp
      // 
      appearance65.BackColor = System.Drawing.SystemColors.Window;
      appearance65.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance65.TextVAlignAsString = "Middle";
      this.txtLastTimeStamp.Appearance = appearance65;
      this.txtLastTimeStamp.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtLastTimeStamp.Location = new System.Drawing.Point(248, 189);
      this.txtLastTimeStamp.Name = "txtLastTimeStamp";
      this.txtLastTimeStamp.Size = new System.Drawing.Size(278, 23);
      this.txtLastTimeStamp.TabIndex = 53;
      // 
      // lblLastTimeStamp
      // 
      appearance66.BackColor = System.Drawing.Color.Transparent;
      appearance66.TextVAlignAsString = "Middle";
      this.lblLastTimeStamp.Appearance = appearance66;
      this.lblLastTimeStamp.Location = new System.Drawing.Point(11, 189);
      this.lblLastTimeStamp.Name = "lblLastTimeStamp";
      this.lblLastTimeStamp.Size = new System.Drawing.Size(100, 23);
      this.lblLastTimeStamp.TabIndex = 52;
      this.lblLastTimeStamp.Text = "Last Time Stamp";
      // 
      // txtFirstTimeStamp
      // 
      appearance63.BackColor = System.Drawing.SystemColors.Window;
      appearance63.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance63.TextVAlignAsString = "Middle";
      this.txtFirstTimeStamp.Appearance = appearance63;
      this.txtFirstTimeStamp.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtFirstTimeStamp.Location = new System.Drawing.Point(248, 159);
      this.txtFirstTimeStamp.Name = "txtFirstTimeStamp";
      this.txtFirstTimeStamp.Size = new System.Drawing.Size(278, 23);
      this.txtFirstTimeStamp.TabIndex = 51;
      // 
      // lblFirstTimeStamp
      // 
      appearance64.BackColor = System.Drawing.Color.Transparent;
      appearance64.TextVAlignAsString = "Middle";
      this.lblFirstTimeStamp.Appearance = appearance64;
      this.lblFirstTimeStamp.Location = new System.Drawing.Point(11, 159);
      this.lblFirstTimeStamp.Name = "lblFirstTimeStamp";
      this.lblFirstTimeStamp.Size = new System.Drawing.Size(100, 23);
      this.lblFirstTimeStamp.TabIndex = 50;
      this.lblFirstTimeStamp.Text = "First Time Stamp";
      // 
      // txtDeviceId
      // 
      appearance62.BackColor = System.Drawing.SystemColors.Window;
      appearance62.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance62.TextVAlignAsString = "Middle";
      this.txtDeviceId.Appearance = appearance62;
      this.txtDeviceId.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtDeviceId.Location = new System.Drawing.Point(248, 102);
      this.txtDeviceId.Name = "txtDeviceId";
      this.txtDeviceId.Size = new System.Drawing.Size(278, 23);
      this.txtDeviceId.TabIndex = 49;
      // 
      // lblDeviceId
      // 
      appearance68.BackColor = System.Drawing.Color.Transparent;
      appearance68.TextVAlignAsString = "Middle";
      this.lblDeviceId.Appearance = appearance68;
      this.lblDeviceId.Location = new System.Drawing.Point(11, 102);
      this.lblDeviceId.Name = "lblDeviceId";
      this.lblDeviceId.Size = new System.Drawing.Size(100, 23);
      this.lblDeviceId.TabIndex = 48;
      this.lblDeviceId.Text = "Device ID";
      // 
      // txtDeviceName
      // 
      appearance61.BackColor = System.Drawing.SystemColors.Window;
      appearance61.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance61.TextVAlignAsString = "Middle";
      this.txtDeviceName.Appearance = appearance61;
      this.txtDeviceName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtDeviceName.Location = new System.Drawing.Point(248, 72);
      this.txtDeviceName.Name = "txtDeviceName";
      this.txtDeviceName.Size = new System.Drawing.Size(278, 23);
      this.txtDeviceName.TabIndex = 47;
      // 
      // lblDeviceName
      // 
      appearance67.BackColor = System.Drawing.Color.Transparent;
      appearance67.TextVAlignAsString = "Middle";
      this.lblDeviceName.Appearance = appearance67;
      this.lblDeviceName.Location = new System.Drawing.Point(11, 72);
      this.lblDeviceName.Name = "lblDeviceName";
      this.lblDeviceName.Size = new System.Drawing.Size(100, 23);
      this.lblDeviceName.TabIndex = 46;
      this.lblDeviceName.Text = "Device Name";
      // 
      // txtName
      // 
      appearance69.BackColor = System.Drawing.SystemColors.Window;
      appearance69.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance69.TextVAlignAsString = "Middle";
      this.txtName.Appearance = appearance69;
      this.txtName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtName.Location = new System.Drawing.Point(248, 13);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(278, 23);
      this.txtName.TabIndex = 45;
      // 
      // lblName
      // 
      appearance70.BackColor = System.Drawing.Color.Transparent;
      appearance70.TextVAlignAsString = "Middle";
      this.lblName.Appearance = appearance70;
      this.lblName.Location = new System.Drawing.Point(11, 13);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(100, 23);
      this.lblName.TabIndex = 44;
      this.lblName.Text = "Name";
      // 
      // ultraTabPageControl2
      // 
      this.ultraTabPageControl2.Controls.Add(this.txtDescription);
      this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl2.Name = "ultraTabPageControl2";
      this.ultraTabPageControl2.Size = new System.Drawing.Size(540, 297);
      // 
      // txtDescription
      // 
      this.txtDescription.AlwaysInEditMode = true;
      appearance71.BackColor = System.Drawing.SystemColors.Window;
      this.txtDescription.Appearance = appearance71;
      this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
      this.txtDescription.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
      this.txtDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.txtDescription.Location = new System.Drawing.Point(0, 0);
      this.txtDescription.Multiline = true;
      this.txtDescription.Name = "txtDescription";
      this.txtDescription.NullText = "no further information available";
      this.txtDescription.ReadOnly = true;
      this.txtDescription.Scrollbars = System.Windows.Forms.ScrollBars.Both;
      this.txtDescription.Size = new System.Drawing.Size(540, 297);
      this.txtDescription.TabIndex = 226;
      this.txtDescription.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      // 
      // propertyTabs
      // 
      this.propertyTabs.Controls.Add(this.ultraTabSharedControlsPage1);
      this.propertyTabs.Controls.Add(this.ultraTabPageControl1);
      this.propertyTabs.Controls.Add(this.ultraTabPageControl2);
      this.propertyTabs.Location = new System.Drawing.Point(12, 11);
      this.propertyTabs.Name = "propertyTabs";
      this.propertyTabs.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.propertyTabs.Size = new System.Drawing.Size(544, 323);
      this.propertyTabs.TabIndex = 60;
      this.propertyTabs.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit;
      ultraTab5.TabPage = this.ultraTabPageControl1;
      ultraTab5.Text = "General";
      ultraTab5.ToolTipText = "Common data point properties";
      ultraTab6.TabPage = this.ultraTabPageControl2;
      ultraTab6.Text = "Description";
      ultraTab6.ToolTipText = "More detailed data point information.";
      this.propertyTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab6});
      // 
      // ultraTabSharedControlsPage1
      // 
      this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(540, 297);
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(478, 346);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 61;
      this.btnOk.Text = "OK";
      // 
      // TrendLogGroupInfoDialog
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(569, 381);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.propertyTabs);
      this.Name = "TrendLogGroupInfoDialog";
      this.Text = "Log Group Info";
      this.ultraTabPageControl1.ResumeLayout(false);
      this.ultraTabPageControl2.ResumeLayout(false);
      this.ultraTabPageControl2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.propertyTabs)).EndInit();
      this.propertyTabs.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Infragistics.Win.UltraWinTabControl.UltraTabControl propertyTabs;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription;
    private Infragistics.Win.Misc.UltraButton btnOk;
    private Infragistics.Win.Misc.UltraLabel txtName;
    private Infragistics.Win.Misc.UltraLabel lblName;
    private Infragistics.Win.Misc.UltraLabel txtDeviceId;
    private Infragistics.Win.Misc.UltraLabel lblDeviceId;
    private Infragistics.Win.Misc.UltraLabel txtDeviceName;
    private Infragistics.Win.Misc.UltraLabel lblDeviceName;
    private Infragistics.Win.Misc.UltraLabel txtLastTimeStamp;
    private Infragistics.Win.Misc.UltraLabel lblLastTimeStamp;
    private Infragistics.Win.Misc.UltraLabel txtFirstTimeStamp;
    private Infragistics.Win.Misc.UltraLabel lblFirstTimeStamp;
    private Infragistics.Win.Misc.UltraLabel txtNumberOfSamples;
    private Infragistics.Win.Misc.UltraLabel lblNumberOfSamples;
    private Infragistics.Win.Misc.UltraLabel txtNumberOfLogs;
    private Infragistics.Win.Misc.UltraLabel lblNumberOfLogs;
    private Infragistics.Win.Misc.UltraLabel txtStorageDate;
    private Infragistics.Win.Misc.UltraLabel lblStorageDate;
  }
}
