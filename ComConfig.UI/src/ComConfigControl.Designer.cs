namespace ComConfig.UI
{
  internal partial class ComConfigControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComConfigControl));
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.panelFIG = new System.Windows.Forms.Panel();
      this.cmbFIGConfigFile = new RENLEZA.Win.UI.Common.HistoryComboBox();
      this.btnFIGGenerate = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.btnFIGBrowse = new System.Windows.Forms.Button();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.panelSCP = new System.Windows.Forms.Panel();
      this.cmbSCPConfigFile = new RENLEZA.Win.UI.Common.HistoryComboBox();
      this.ckboxSCPReboot = new System.Windows.Forms.CheckBox();
      this.btnSCPDownload = new System.Windows.Forms.Button();
      this.btnSCPGenerate = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.btnSCPBrowse = new System.Windows.Forms.Button();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage3.SuspendLayout();
      this.panelFIG.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.panelSCP.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.panelFIG);
      resources.ApplyResources(this.tabPage3, "tabPage3");
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // panelFIG
      // 
      this.panelFIG.Controls.Add(this.cmbFIGConfigFile);
      this.panelFIG.Controls.Add(this.btnFIGGenerate);
      this.panelFIG.Controls.Add(this.label4);
      this.panelFIG.Controls.Add(this.btnFIGBrowse);
      resources.ApplyResources(this.panelFIG, "panelFIG");
      this.panelFIG.Name = "panelFIG";
      // 
      // cmbFIGConfigFile
      // 
      this.cmbFIGConfigFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFIGConfigFile.FormattingEnabled = true;
      this.cmbFIGConfigFile.HistoryFile = null;
      resources.ApplyResources(this.cmbFIGConfigFile, "cmbFIGConfigFile");
      this.cmbFIGConfigFile.Name = "cmbFIGConfigFile";
      this.cmbFIGConfigFile.NumberMaxHistoryItems = 10;
      // 
      // btnFIGGenerate
      // 
      resources.ApplyResources(this.btnFIGGenerate, "btnFIGGenerate");
      this.btnFIGGenerate.Name = "btnFIGGenerate";
      this.btnFIGGenerate.UseVisualStyleBackColor = true;
      this.btnFIGGenerate.Click += new System.EventHandler(this.OnFigGenerateClick);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // btnFIGBrowse
      // 
      resources.ApplyResources(this.btnFIGBrowse, "btnFIGBrowse");
      this.btnFIGBrowse.Name = "btnFIGBrowse";
      this.btnFIGBrowse.UseVisualStyleBackColor = true;
      this.btnFIGBrowse.Click += new System.EventHandler(this.OnFigBrowseClick);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.panelSCP);
      resources.ApplyResources(this.tabPage2, "tabPage2");
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // panelSCP
      // 
      this.panelSCP.Controls.Add(this.cmbSCPConfigFile);
      this.panelSCP.Controls.Add(this.ckboxSCPReboot);
      this.panelSCP.Controls.Add(this.btnSCPDownload);
      this.panelSCP.Controls.Add(this.btnSCPGenerate);
      this.panelSCP.Controls.Add(this.label2);
      this.panelSCP.Controls.Add(this.btnSCPBrowse);
      resources.ApplyResources(this.panelSCP, "panelSCP");
      this.panelSCP.Name = "panelSCP";
      // 
      // cmbSCPConfigFile
      // 
      this.cmbSCPConfigFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSCPConfigFile.FormattingEnabled = true;
      this.cmbSCPConfigFile.HistoryFile = null;
      resources.ApplyResources(this.cmbSCPConfigFile, "cmbSCPConfigFile");
      this.cmbSCPConfigFile.Name = "cmbSCPConfigFile";
      this.cmbSCPConfigFile.NumberMaxHistoryItems = 10;
      // 
      // ckboxSCPReboot
      // 
      resources.ApplyResources(this.ckboxSCPReboot, "ckboxSCPReboot");
      this.ckboxSCPReboot.Checked = true;
      this.ckboxSCPReboot.CheckState = System.Windows.Forms.CheckState.Checked;
      this.ckboxSCPReboot.Name = "ckboxSCPReboot";
      this.ckboxSCPReboot.UseVisualStyleBackColor = true;
      // 
      // btnSCPDownload
      // 
      resources.ApplyResources(this.btnSCPDownload, "btnSCPDownload");
      this.btnSCPDownload.Name = "btnSCPDownload";
      this.btnSCPDownload.UseVisualStyleBackColor = true;
      this.btnSCPDownload.Click += new System.EventHandler(this.OnScpDownloadClick);
      // 
      // btnSCPGenerate
      // 
      resources.ApplyResources(this.btnSCPGenerate, "btnSCPGenerate");
      this.btnSCPGenerate.Name = "btnSCPGenerate";
      this.btnSCPGenerate.UseVisualStyleBackColor = true;
      this.btnSCPGenerate.Click += new System.EventHandler(this.OnScpGenerateClick);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // btnSCPBrowse
      // 
      resources.ApplyResources(this.btnSCPBrowse, "btnSCPBrowse");
      this.btnSCPBrowse.Name = "btnSCPBrowse";
      this.btnSCPBrowse.UseVisualStyleBackColor = true;
      this.btnSCPBrowse.Click += new System.EventHandler(this.OnScpBrowseClick);
      // 
      // tabControl1
      // 
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // ComConfigControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ControlLight;
      this.Controls.Add(this.tabControl1);
      this.Name = "ComConfigControl";
      this.tabPage3.ResumeLayout(false);
      this.panelFIG.ResumeLayout(false);
      this.panelFIG.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.panelSCP.ResumeLayout(false);
      this.panelSCP.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.Panel panelFIG;
    private System.Windows.Forms.Button btnFIGGenerate;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnFIGBrowse;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.Panel panelSCP;
    private System.Windows.Forms.Button btnSCPDownload;
    private System.Windows.Forms.Button btnSCPGenerate;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnSCPBrowse;
    private System.Windows.Forms.TabControl tabControl1;
  }
}
