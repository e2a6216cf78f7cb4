namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
  partial class TrecLogGroupInfoDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.txtNumberOfSamples = new Infragistics.Win.Misc.UltraLabel();
      this.lblNumberOfSamples = new Infragistics.Win.Misc.UltraLabel();
      this.txtNumberOfLogs = new Infragistics.Win.Misc.UltraLabel();
      this.lblNumberOfLogs = new Infragistics.Win.Misc.UltraLabel();
      this.txtSampleInterval = new Infragistics.Win.Misc.UltraLabel();
      this.lblSampleInterval = new Infragistics.Win.Misc.UltraLabel();
      this.txtTriggerTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.lblTriggerTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.txtLastTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.lblLastTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.txtFirstTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.lblFirstTimeStamp = new Infragistics.Win.Misc.UltraLabel();
      this.txtRecorderName = new Infragistics.Win.Misc.UltraLabel();
      this.lblRecorderName = new Infragistics.Win.Misc.UltraLabel();
      this.txtDeviceId = new Infragistics.Win.Misc.UltraLabel();
      this.lblDeviceId = new Infragistics.Win.Misc.UltraLabel();
      this.txtDeviceName = new Infragistics.Win.Misc.UltraLabel();
      this.lblDeviceName = new Infragistics.Win.Misc.UltraLabel();
      this.txtStorageDate = new Infragistics.Win.Misc.UltraLabel();
      this.lblStorageDate = new Infragistics.Win.Misc.UltraLabel();
      this.txtName = new Infragistics.Win.Misc.UltraLabel();
      this.lblName = new Infragistics.Win.Misc.UltraLabel();
      this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.txtDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.ultraTabPageControlMain = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.propertyTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.btnOk = new Infragistics.Win.Misc.UltraButton();
      this.mainTabs = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabPageControl1.SuspendLayout();
      this.ultraTabPageControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).BeginInit();
      this.ultraTabPageControlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.propertyTabs)).BeginInit();
      this.propertyTabs.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).BeginInit();
      this.mainTabs.SuspendLayout();
      this.SuspendLayout();
      //
      // ultraTabPageControl1
      //
      this.ultraTabPageControl1.Controls.Add(this.txtNumberOfSamples);
      this.ultraTabPageControl1.Controls.Add(this.lblNumberOfSamples);
      this.ultraTabPageControl1.Controls.Add(this.txtNumberOfLogs);
      this.ultraTabPageControl1.Controls.Add(this.lblNumberOfLogs);
      this.ultraTabPageControl1.Controls.Add(this.txtSampleInterval);
      this.ultraTabPageControl1.Controls.Add(this.lblSampleInterval);
      this.ultraTabPageControl1.Controls.Add(this.txtTriggerTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.lblTriggerTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.txtLastTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.lblLastTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.txtFirstTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.lblFirstTimeStamp);
      this.ultraTabPageControl1.Controls.Add(this.txtRecorderName);
      this.ultraTabPageControl1.Controls.Add(this.lblRecorderName);
      this.ultraTabPageControl1.Controls.Add(this.txtDeviceId);
      this.ultraTabPageControl1.Controls.Add(this.lblDeviceId);
      this.ultraTabPageControl1.Controls.Add(this.txtDeviceName);
      this.ultraTabPageControl1.Controls.Add(this.lblDeviceName);
      this.ultraTabPageControl1.Controls.Add(this.txtStorageDate);
      this.ultraTabPageControl1.Controls.Add(this.lblStorageDate);
      this.ultraTabPageControl1.Controls.Add(this.txtName);
      this.ultraTabPageControl1.Controls.Add(this.lblName);
      this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl1.Name = "ultraTabPageControl1";
      this.ultraTabPageControl1.Size = new System.Drawing.Size(542, 375);
      //
      // txtNumberOfSamples
      //
      appearance.BackColor = System.Drawing.SystemColors.Window;
      appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance.TextVAlignAsString = "Middle";
      this.txtNumberOfSamples.Appearance = appearance;
      this.txtNumberOfSamples.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtNumberOfSamples.Location = new System.Drawing.Point(248, 340);
      this.txtNumberOfSamples.Name = "txtNumberOfSamples";
      this.txtNumberOfSamples.Size = new System.Drawing.Size(278, 23);
      this.txtNumberOfSamples.TabIndex = 56;
      //
      // lblNumberOfSamples
      //
      appearance1.BackColor = System.Drawing.Color.Transparent;
      appearance1.TextVAlignAsString = "Middle";
      this.lblNumberOfSamples.Appearance = appearance1;
      this.lblNumberOfSamples.Location = new System.Drawing.Point(11, 340);
      this.lblNumberOfSamples.Name = "lblNumberOfSamples";
      this.lblNumberOfSamples.Size = new System.Drawing.Size(162, 23);
      this.lblNumberOfSamples.TabIndex = 55;
      this.lblNumberOfSamples.Text = "Number of Samples";
      //
      // txtNumberOfLogs
      //
      appearance2.BackColor = System.Drawing.SystemColors.Window;
      appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance2.TextVAlignAsString = "Middle";
      this.txtNumberOfLogs.Appearance = appearance2;
      this.txtNumberOfLogs.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtNumberOfLogs.Location = new System.Drawing.Point(248, 310);
      this.txtNumberOfLogs.Name = "txtNumberOfLogs";
      this.txtNumberOfLogs.Size = new System.Drawing.Size(278, 23);
      this.txtNumberOfLogs.TabIndex = 54;
      //
      // lblNumberOfLogs
      //
      appearance3.BackColor = System.Drawing.Color.Transparent;
      appearance3.TextVAlignAsString = "Middle";
      this.lblNumberOfLogs.Appearance = appearance3;
      this.lblNumberOfLogs.Location = new System.Drawing.Point(11, 310);
      this.lblNumberOfLogs.Name = "lblNumberOfLogs";
      this.lblNumberOfLogs.Size = new System.Drawing.Size(218, 23);
      this.lblNumberOfLogs.TabIndex = 53;
      this.lblNumberOfLogs.Text = "Number of logged Data Points";
      //
      // txtSampleInterval
      //
      appearance4.BackColor = System.Drawing.SystemColors.Window;
      appearance4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance4.TextVAlignAsString = "Middle";
      this.txtSampleInterval.Appearance = appearance4;
      this.txtSampleInterval.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtSampleInterval.Location = new System.Drawing.Point(248, 280);
      this.txtSampleInterval.Name = "txtSampleInterval";
      this.txtSampleInterval.Size = new System.Drawing.Size(278, 23);
      this.txtSampleInterval.TabIndex = 52;
      //
      // lblSampleInterval
      //
      appearance5.BackColor = System.Drawing.Color.Transparent;
      appearance5.TextVAlignAsString = "Middle";
      this.lblSampleInterval.Appearance = appearance5;
      this.lblSampleInterval.Location = new System.Drawing.Point(11, 280);
      this.lblSampleInterval.Name = "lblSampleInterval";
      this.lblSampleInterval.Size = new System.Drawing.Size(100, 23);
      this.lblSampleInterval.TabIndex = 51;
      this.lblSampleInterval.Text = "Sample Interval";
      //
      // txtTriggerTimeStamp
      //
      appearance6.BackColor = System.Drawing.SystemColors.Window;
      appearance6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance6.TextVAlignAsString = "Middle";
      this.txtTriggerTimeStamp.Appearance = appearance6;
      this.txtTriggerTimeStamp.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtTriggerTimeStamp.Location = new System.Drawing.Point(248, 250);
      this.txtTriggerTimeStamp.Name = "txtTriggerTimeStamp";
      this.txtTriggerTimeStamp.Size = new System.Drawing.Size(278, 23);
      this.txtTriggerTimeStamp.TabIndex = 50;
      //
      // lblTriggerTimeStamp
      //
      appearance7.BackColor = System.Drawing.Color.Transparent;
      appearance7.TextVAlignAsString = "Middle";
      this.lblTriggerTimeStamp.Appearance = appearance7;
      this.lblTriggerTimeStamp.Location = new System.Drawing.Point(11, 250);
      this.lblTriggerTimeStamp.Name = "lblTriggerTimeStamp";
      this.lblTriggerTimeStamp.Size = new System.Drawing.Size(184, 23);
      this.lblTriggerTimeStamp.TabIndex = 49;
      this.lblTriggerTimeStamp.Text = "Trigger Time Stamp";
      //
      // txtLastTimeStamp
      //
      appearance8.BackColor = System.Drawing.SystemColors.Window;
      appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance8.TextVAlignAsString = "Middle";
      this.txtLastTimeStamp.Appearance = appearance8;
      this.txtLastTimeStamp.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtLastTimeStamp.Location = new System.Drawing.Point(248, 220);
      this.txtLastTimeStamp.Name = "txtLastTimeStamp";
      this.txtLastTimeStamp.Size = new System.Drawing.Size(278, 23);
      this.txtLastTimeStamp.TabIndex = 48;
      //
      // lblLastTimeStamp
      //
      appearance9.BackColor = System.Drawing.Color.Transparent;
      appearance9.TextVAlignAsString = "Middle";
      this.lblLastTimeStamp.Appearance = appearance9;
      this.lblLastTimeStamp.Location = new System.Drawing.Point(11, 220);
      this.lblLastTimeStamp.Name = "lblLastTimeStamp";
      this.lblLastTimeStamp.Size = new System.Drawing.Size(100, 23);
      this.lblLastTimeStamp.TabIndex = 47;
      this.lblLastTimeStamp.Text = "Last Time Stamp";
      //
      // txtFirstTimeStamp
      //
      appearance10.BackColor = System.Drawing.SystemColors.Window;
      appearance10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance10.TextVAlignAsString = "Middle";
      this.txtFirstTimeStamp.Appearance = appearance10;
      this.txtFirstTimeStamp.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtFirstTimeStamp.Location = new System.Drawing.Point(248, 190);
      this.txtFirstTimeStamp.Name = "txtFirstTimeStamp";
      this.txtFirstTimeStamp.Size = new System.Drawing.Size(278, 23);
      this.txtFirstTimeStamp.TabIndex = 46;
      //
      // lblFirstTimeStamp
      //
      appearance11.BackColor = System.Drawing.Color.Transparent;
      appearance11.TextVAlignAsString = "Middle";
      this.lblFirstTimeStamp.Appearance = appearance11;
      this.lblFirstTimeStamp.Location = new System.Drawing.Point(11, 190);
      this.lblFirstTimeStamp.Name = "lblFirstTimeStamp";
      this.lblFirstTimeStamp.Size = new System.Drawing.Size(100, 23);
      this.lblFirstTimeStamp.TabIndex = 45;
      this.lblFirstTimeStamp.Text = "First Time Stamp";
      //
      // txtRecorderName
      //
      appearance12.BackColor = System.Drawing.SystemColors.Window;
      appearance12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance12.TextVAlignAsString = "Middle";
      this.txtRecorderName.Appearance = appearance12;
      this.txtRecorderName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtRecorderName.Location = new System.Drawing.Point(248, 133);
      this.txtRecorderName.Name = "txtRecorderName";
      this.txtRecorderName.Size = new System.Drawing.Size(278, 23);
      this.txtRecorderName.TabIndex = 44;
      //
      // lblRecorderName
      //
      appearance13.BackColor = System.Drawing.Color.Transparent;
      appearance13.TextVAlignAsString = "Middle";
      this.lblRecorderName.Appearance = appearance13;
      this.lblRecorderName.Location = new System.Drawing.Point(11, 133);
      this.lblRecorderName.Name = "lblRecorderName";
      this.lblRecorderName.Size = new System.Drawing.Size(100, 23);
      this.lblRecorderName.TabIndex = 43;
      this.lblRecorderName.Text = "Recorder Name";
      //
      // txtDeviceId
      //
      appearance14.BackColor = System.Drawing.SystemColors.Window;
      appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance14.TextVAlignAsString = "Middle";
      this.txtDeviceId.Appearance = appearance14;
      this.txtDeviceId.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtDeviceId.Location = new System.Drawing.Point(248, 103);
      this.txtDeviceId.Name = "txtDeviceId";
      this.txtDeviceId.Size = new System.Drawing.Size(278, 23);
      this.txtDeviceId.TabIndex = 42;
      //
      // lblDeviceId
      //
      appearance15.BackColor = System.Drawing.Color.Transparent;
      appearance15.TextVAlignAsString = "Middle";
      this.lblDeviceId.Appearance = appearance15;
      this.lblDeviceId.Location = new System.Drawing.Point(11, 103);
      this.lblDeviceId.Name = "lblDeviceId";
      this.lblDeviceId.Size = new System.Drawing.Size(100, 23);
      this.lblDeviceId.TabIndex = 41;
      this.lblDeviceId.Text = "Device ID";
      //
      // txtDeviceName
      //
      appearance16.BackColor = System.Drawing.SystemColors.Window;
      appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance16.TextVAlignAsString = "Middle";
      this.txtDeviceName.Appearance = appearance16;
      this.txtDeviceName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtDeviceName.Location = new System.Drawing.Point(248, 73);
      this.txtDeviceName.Name = "txtDeviceName";
      this.txtDeviceName.Size = new System.Drawing.Size(278, 23);
      this.txtDeviceName.TabIndex = 40;
      //
      // lblDeviceName
      //
      appearance17.BackColor = System.Drawing.Color.Transparent;
      appearance17.TextVAlignAsString = "Middle";
      this.lblDeviceName.Appearance = appearance17;
      this.lblDeviceName.Location = new System.Drawing.Point(11, 73);
      this.lblDeviceName.Name = "lblDeviceName";
      this.lblDeviceName.Size = new System.Drawing.Size(100, 23);
      this.lblDeviceName.TabIndex = 39;
      this.lblDeviceName.Text = "Device Name";
      //
      // txtStorageDate
      //
      appearance18.BackColor = System.Drawing.SystemColors.Window;
      appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance18.TextVAlignAsString = "Middle";
      this.txtStorageDate.Appearance = appearance18;
      this.txtStorageDate.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtStorageDate.Location = new System.Drawing.Point(248, 42);
      this.txtStorageDate.Name = "txtStorageDate";
      this.txtStorageDate.Size = new System.Drawing.Size(278, 23);
      this.txtStorageDate.TabIndex = 38;
      //
      // lblStorageDate
      //
      appearance19.BackColor = System.Drawing.Color.Transparent;
      appearance19.TextVAlignAsString = "Middle";
      this.lblStorageDate.Appearance = appearance19;
      this.lblStorageDate.Location = new System.Drawing.Point(11, 43);
      this.lblStorageDate.Name = "lblStorageDate";
      this.lblStorageDate.Size = new System.Drawing.Size(100, 23);
      this.lblStorageDate.TabIndex = 37;
      this.lblStorageDate.Text = "Storage Date";
      //
      // txtName
      //
      appearance20.BackColor = System.Drawing.SystemColors.Window;
      appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      appearance20.TextVAlignAsString = "Middle";
      this.txtName.Appearance = appearance20;
      this.txtName.BorderStyleInner = Infragistics.Win.UIElementBorderStyle.Solid;
      this.txtName.Location = new System.Drawing.Point(248, 13);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(278, 23);
      this.txtName.TabIndex = 36;
      //
      // lblName
      //
      appearance21.BackColor = System.Drawing.Color.Transparent;
      appearance21.TextVAlignAsString = "Middle";
      this.lblName.Appearance = appearance21;
      this.lblName.Location = new System.Drawing.Point(11, 13);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(100, 23);
      this.lblName.TabIndex = 35;
      this.lblName.Text = "Name";
      //
      // ultraTabPageControl2
      //
      this.ultraTabPageControl2.Controls.Add(this.txtDescription);
      this.ultraTabPageControl2.Location = new System.Drawing.Point(2, 24);
      this.ultraTabPageControl2.Name = "ultraTabPageControl2";
      this.ultraTabPageControl2.Size = new System.Drawing.Size(542, 375);
      //
      // txtDescription
      //
      this.txtDescription.AlwaysInEditMode = true;
      appearance22.BackColor = System.Drawing.SystemColors.Window;
      this.txtDescription.Appearance = appearance22;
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
      this.txtDescription.Size = new System.Drawing.Size(542, 375);
      this.txtDescription.TabIndex = 226;
      this.txtDescription.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      //
      // ultraTabPageControlMain
      //
      this.ultraTabPageControlMain.Controls.Add(this.propertyTabs);
      this.ultraTabPageControlMain.Location = new System.Drawing.Point(2, 24);
      this.ultraTabPageControlMain.Name = "ultraTabPageControlMain";
      this.ultraTabPageControlMain.Size = new System.Drawing.Size(567, 423);
      //
      // propertyTabs
      //
      this.propertyTabs.Controls.Add(this.ultraTabPageControl1);
      this.propertyTabs.Controls.Add(this.ultraTabPageControl2);
      this.propertyTabs.Location = new System.Drawing.Point(12, 12);
      this.propertyTabs.Name = "propertyTabs";
      this.propertyTabs.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.propertyTabs.Size = new System.Drawing.Size(546, 401);
      this.propertyTabs.TabIndex = 61;
      this.propertyTabs.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowAutoSize;
      ultraTab1.TabPage = this.ultraTabPageControl1;
      ultraTab1.Text = "General";
      ultraTab1.ToolTipText = "Common data point properties";
      ultraTab2.TabPage = this.ultraTabPageControl2;
      ultraTab2.Text = "Description";
      ultraTab2.ToolTipText = "More detailed data point information.";
      this.propertyTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
      //
      // ultraTabSharedControlsPage1
      //
      this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(567, 423);
      //
      // btnOk
      //
      this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(480, 458);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 62;
      this.btnOk.Text = "OK";
      //
      // mainTabs
      //
      this.mainTabs.Controls.Add(this.ultraTabPageControlMain);
      this.mainTabs.Controls.Add(this.ultraTabSharedControlsPage1);
      this.mainTabs.Location = new System.Drawing.Point(0, 0);
      this.mainTabs.Name = "mainTabs";
      this.mainTabs.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.mainTabs.Size = new System.Drawing.Size(571, 449);
      this.mainTabs.TabIndex = 63;
      this.mainTabs.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.MultiRowAutoSize;
      ultraTab3.TabPage = this.ultraTabPageControlMain;
      this.mainTabs.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3});
      this.mainTabs.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
      this.mainTabs.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.mainTabs_SelectedTabChanged);
      //
      // TrecLogGroupInfoDialog
      //
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(569, 493);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.mainTabs);
      this.Name = "TrecLogGroupInfoDialog";
      this.Text = "Log Group Info";
      this.ultraTabPageControl1.ResumeLayout(false);
      this.ultraTabPageControl2.ResumeLayout(false);
      this.ultraTabPageControl2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtDescription)).EndInit();
      this.ultraTabPageControlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.propertyTabs)).EndInit();
      this.propertyTabs.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mainTabs)).EndInit();
      this.mainTabs.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    private Infragistics.Win.UltraWinTabControl.UltraTabControl propertyTabs;
    private Infragistics.Win.UltraWinTabControl.UltraTabControl mainTabs;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlMain;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDescription;
    private Infragistics.Win.Misc.UltraLabel lblDeviceId;
    private Infragistics.Win.Misc.UltraLabel txtDeviceName;
    private Infragistics.Win.Misc.UltraLabel lblDeviceName;
    private Infragistics.Win.Misc.UltraLabel txtStorageDate;
    private Infragistics.Win.Misc.UltraLabel lblStorageDate;
    private Infragistics.Win.Misc.UltraLabel txtName;
    private Infragistics.Win.Misc.UltraLabel lblName;
    private Infragistics.Win.Misc.UltraLabel txtFirstTimeStamp;
    private Infragistics.Win.Misc.UltraLabel lblFirstTimeStamp;
    private Infragistics.Win.Misc.UltraLabel txtRecorderName;
    private Infragistics.Win.Misc.UltraLabel lblRecorderName;
    private Infragistics.Win.Misc.UltraLabel txtDeviceId;
    private Infragistics.Win.Misc.UltraLabel txtNumberOfSamples;
    private Infragistics.Win.Misc.UltraLabel lblNumberOfSamples;
    private Infragistics.Win.Misc.UltraLabel txtNumberOfLogs;
    private Infragistics.Win.Misc.UltraLabel lblNumberOfLogs;
    private Infragistics.Win.Misc.UltraLabel txtSampleInterval;
    private Infragistics.Win.Misc.UltraLabel lblSampleInterval;
    private Infragistics.Win.Misc.UltraLabel txtTriggerTimeStamp;
    private Infragistics.Win.Misc.UltraLabel lblTriggerTimeStamp;
    private Infragistics.Win.Misc.UltraLabel txtLastTimeStamp;
    private Infragistics.Win.Misc.UltraLabel lblLastTimeStamp;
    private Infragistics.Win.Misc.UltraButton btnOk;
  }
}
