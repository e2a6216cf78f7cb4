namespace RENLEZA.Win.UI.TouchPanel.DSManager.Settings
{
    partial class DiskSpaceManagerSettingsEditor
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiskSpaceManagerSettingsEditor));
            this.txtLowLimit = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.runningCheckBox = new System.Windows.Forms.CheckBox();
            this.lblLowLimitDescription = new Infragistics.Win.Misc.UltraLabel();
            this.SuspendLayout();
            // 
            // txtLowLimit
            // 
            this.txtLowLimit.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.txtLowLimit, "txtLowLimit");
            this.txtLowLimit.Name = "txtLowLimit";
            this.txtLowLimit.SelectionLength = 0;
            this.txtLowLimit.SelectionStart = 0;
            this.txtLowLimit.EditorTextChanged += new System.EventHandler(this.txtLowLimit_EditorTextChanged);
            this.txtLowLimit.ResetButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtLowLimit_ResetButtonClicked);
            this.txtLowLimit.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.EditorButtonClicked);
            // 
            // runningCheckBox
            // 
            resources.ApplyResources(this.runningCheckBox, "runningCheckBox");
            this.runningCheckBox.Name = "runningCheckBox";
            this.runningCheckBox.UseVisualStyleBackColor = true;
            this.runningCheckBox.CheckedChanged += new System.EventHandler(this.runningCheckBox_CheckedChanged);
            // 
            // lblLowLimitDescription
            // 
            resources.ApplyResources(this.lblLowLimitDescription, "lblLowLimitDescription");
            this.lblLowLimitDescription.Name = "lblLowLimitDescription";
            // 
            // DiskSpaceManagerSettingsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLowLimitDescription);
            this.Controls.Add(this.runningCheckBox);
            this.Controls.Add(this.txtLowLimit);
            this.Name = "DSMSettingsEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox txtLowLimit;
        private System.Windows.Forms.CheckBox runningCheckBox;
        private Infragistics.Win.Misc.UltraLabel lblLowLimitDescription;
    }
}
