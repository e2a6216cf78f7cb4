namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Settings
{
    partial class ParametersSettingsEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametersSettingsEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.lblDefaultTimeRange = new Infragistics.Win.Misc.UltraLabel();
            this.txtDecimalPlaces = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalPlaces)).BeginInit();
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
            // txtDecimalPlaces
            // 
            this.txtDecimalPlaces.ButtonsRight.Add(editorButton1);
            resources.ApplyResources(this.txtDecimalPlaces, "txtDecimalPlaces");
            this.txtDecimalPlaces.Name = "txtDecimalPlaces";
            this.txtDecimalPlaces.ValueChanged += new System.EventHandler(this.TxtDefaultFormatEditorTextChanged);
            this.txtDecimalPlaces.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TxtDecimalPlacesEditorButtonClick);
            // 
            // ParametersSettingsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDecimalPlaces);
            this.Controls.Add(this.lblDefaultTimeRange);
            this.Controls.Add(this.ultraLabel2);
            this.Name = "ParametersSettingsEditor";
            ((System.ComponentModel.ISupportInitialize)(this.txtDecimalPlaces)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion 

        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel lblDefaultTimeRange;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDecimalPlaces;

    }
}
