using Infragistics.Win.Misc;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Settings
{
    using RENLEZA.Win.UI.TouchPanel.Controls;
    using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties;

    partial class SlowTrendSettingsEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UltraLabel lblDataFolderDescription;
        private PanelTextBox txtChartUpdateInterval;
        private PanelTextBox txtMaxLogSize;
        private UltraLabel ultraLabel1;
        private UltraLabel lblFreeSpace;
        private PanelTextBox txtDefaultTimeRange;
        private PanelTextBox txtMinTimeRange;
        private PanelTextBox txtMaxTimeRange;
        private UltraLabel ultraLabel2;
        private System.Windows.Forms.CheckBox chbRestartTrending;
        private System.Windows.Forms.Label lbSamplingInterval;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.RadioButton rbSlow;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlowTrendSettingsEditor));
            this.lblDataFolderDescription = new Infragistics.Win.Misc.UltraLabel();
            this.txtChartUpdateInterval = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtMaxLogSize = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblFreeSpace = new Infragistics.Win.Misc.UltraLabel();
            this.txtDefaultTimeRange = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtMinTimeRange = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtMaxTimeRange = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.chbRestartTrending = new System.Windows.Forms.CheckBox();
            this.lbSamplingInterval = new System.Windows.Forms.Label();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.rbSlow = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblDataFolderDescription
            // 
            resources.ApplyResources(this.lblDataFolderDescription, "lblDataFolderDescription");
            this.lblDataFolderDescription.Name = "lblDataFolderDescription";
            // 
            // txtChartUpdateInterval
            // 
            resources.ApplyResources(this.txtChartUpdateInterval, "txtChartUpdateInterval");
            this.txtChartUpdateInterval.Name = "txtChartUpdateInterval";
            this.txtChartUpdateInterval.SelectionLength = 0;
            this.txtChartUpdateInterval.SelectionStart = 0;
            this.txtChartUpdateInterval.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.TxtChartUpdateIntervalEditorButtonClicked);
            this.txtChartUpdateInterval.EditorTextChanged += new System.EventHandler(this.TxtChartUpdateIntervalEditorTextChanged);
            // 
            // txtMaxLogSize
            // 
            resources.ApplyResources(this.txtMaxLogSize, "txtMaxLogSize");
            this.txtMaxLogSize.Name = "txtMaxLogSize";
            this.txtMaxLogSize.SelectionLength = 0;
            this.txtMaxLogSize.SelectionStart = 0;
            this.txtMaxLogSize.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.TxtMaxLogSizeEditorButtonClicked);
            this.txtMaxLogSize.EditorTextChanged += new System.EventHandler(this.TxtMaxLogSizeEditorTextChanged);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // lblFreeSpace
            // 
            resources.ApplyResources(this.lblFreeSpace, "lblFreeSpace");
            this.lblFreeSpace.Name = "lblFreeSpace";
            // 
            // txtDefaultTimeRange
            // 
            resources.ApplyResources(this.txtDefaultTimeRange, "txtDefaultTimeRange");
            this.txtDefaultTimeRange.Name = "txtDefaultTimeRange";
            this.txtDefaultTimeRange.SelectionLength = 0;
            this.txtDefaultTimeRange.SelectionStart = 0;
            this.txtDefaultTimeRange.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.TxtDefaultTimeRangeEditorButtonClicked);
            this.txtDefaultTimeRange.EditorTextChanged += new System.EventHandler(this.TxtDefaultTimeRangeEditorTextChanged);
            // 
            // txtMinTimeRange
            // 
            resources.ApplyResources(this.txtMinTimeRange, "txtMinTimeRange");
            this.txtMinTimeRange.Name = "txtMinTimeRange";
            this.txtMinTimeRange.SelectionLength = 0;
            this.txtMinTimeRange.SelectionStart = 0;
            this.txtMinTimeRange.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.TxtMinTimeRangeEditorButtonClicked);
            this.txtMinTimeRange.EditorTextChanged += new System.EventHandler(this.TxtMinTimeRangeEditorTextChanged);
            // 
            // txtMaxTimeRange
            // 
            resources.ApplyResources(this.txtMaxTimeRange, "txtMaxTimeRange");
            this.txtMaxTimeRange.Name = "txtMaxTimeRange";
            this.txtMaxTimeRange.SelectionLength = 0;
            this.txtMaxTimeRange.SelectionStart = 0;
            this.txtMaxTimeRange.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.TxtMaxTimeRangeEditorButtonClicked);
            this.txtMaxTimeRange.EditorTextChanged += new System.EventHandler(this.TxtMaxTimeRangeEditorTextChanged);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // chbRestartTrending
            // 
            resources.ApplyResources(this.chbRestartTrending, "chbRestartTrending");
            this.chbRestartTrending.Name = "chbRestartTrending";
            this.chbRestartTrending.UseVisualStyleBackColor = true;
            this.chbRestartTrending.CheckedChanged += new System.EventHandler(this.ChbRestartTrendingCheckedChanged);
            // 
            // lbSamplingInterval
            // 
            resources.ApplyResources(this.lbSamplingInterval, "lbSamplingInterval");
            this.lbSamplingInterval.Name = "lbSamplingInterval";
            // 
            // rbDefault
            // 
            resources.ApplyResources(this.rbDefault, "rbDefault");
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.UseVisualStyleBackColor = true;
            this.rbDefault.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbSlow
            // 
            resources.ApplyResources(this.rbSlow, "rbSlow");
            this.rbSlow.Name = "rbSlow";
            this.rbSlow.UseVisualStyleBackColor = true;
            this.rbSlow.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // SlowTrendSettingsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbSlow);
            this.Controls.Add(this.rbDefault);
            this.Controls.Add(this.lbSamplingInterval);
            this.Controls.Add(this.chbRestartTrending);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.txtMaxTimeRange);
            this.Controls.Add(this.txtMinTimeRange);
            this.Controls.Add(this.txtDefaultTimeRange);
            this.Controls.Add(this.lblFreeSpace);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.txtMaxLogSize);
            this.Controls.Add(this.lblDataFolderDescription);
            this.Controls.Add(this.txtChartUpdateInterval);
            this.Name = "SlowTrendSettingsEditor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
