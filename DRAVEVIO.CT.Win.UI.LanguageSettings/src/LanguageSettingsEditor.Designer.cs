namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    partial class LanguageSettingsEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._languagesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.SuspendLayout();
            // 
            // _languagesGrid
            // 
            this._languagesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._languagesGrid.Name = "_languagesGrid";
            // 
            // LanguageSettingsEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._languagesGrid);
            this.Name = "LanguageSettingsEditor";
            this.Size = new System.Drawing.Size(400, 300);
            this.ResumeLayout(false);
        }

        private Infragistics.Win.UltraWinGrid.UltraGrid _languagesGrid;
    }
}
