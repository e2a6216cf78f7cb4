namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings
{
    partial class TrecSettingsEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrecSettingsEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblDefaultTimeRange = new Infragistics.Win.Misc.UltraLabel();
            this.txtDefaultTimeRange = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultTimeRange)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraLabel2.Appearance = appearance1;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // lblDefaultTimeRange
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            this.lblDefaultTimeRange.Appearance = appearance2;
            resources.ApplyResources(this.lblDefaultTimeRange, "lblDefaultTimeRange");
            this.lblDefaultTimeRange.Name = "lblDefaultTimeRange";
            // 
            // txtDefaultTimeRange
            // 
            resources.ApplyResources(editorButton1, "editorButton1");
            this.txtDefaultTimeRange.ButtonsRight.Add(editorButton1);
            resources.ApplyResources(this.txtDefaultTimeRange, "txtDefaultTimeRange");
            this.txtDefaultTimeRange.Name = "txtDefaultTimeRange";
            this.txtDefaultTimeRange.ValueChanged += new System.EventHandler(this.txtDefaultTimeRange_EditorTextChanged);
            this.txtDefaultTimeRange.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtDefaultTimeRange_EditorButtonClicked);
            // 
            // TrecSettingsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDefaultTimeRange);
            this.Controls.Add(this.lblDefaultTimeRange);
            this.Controls.Add(this.ultraLabel2);
            this.Name = "TrecSettingsEditor";
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultTimeRange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel lblDefaultTimeRange;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDefaultTimeRange;
    }
}
