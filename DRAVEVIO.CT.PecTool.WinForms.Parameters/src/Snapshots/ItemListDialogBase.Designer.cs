namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    partial class ItemListDialogBase
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemListDialogBase));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ItemListDialogBase";
            this.ShowCancelButton = true;
            this.ResumeLayout(false);
        }
    }
}
