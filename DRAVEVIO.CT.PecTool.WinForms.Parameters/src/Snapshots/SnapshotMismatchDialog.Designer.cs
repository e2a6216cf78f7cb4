using System.ComponentModel;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots {
    partial class SnapshotMismatchDialog
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;

        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCVSToolStripMenuItem;
        protected global::RENLEZA.Win.UI.Common.Controls.ItemList itemListControl;
        private Infragistics.Win.Misc.UltraButton btnOk;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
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
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SnapshotMismatchDialog));
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportCVSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.itemListControl = new global::RENLEZA.Win.UI.Common.Controls.ItemList();
			this.btnOk = new Infragistics.Win.Misc.UltraButton();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(appearance1, "appearance1");
			appearance1.ForceApplyResources = "";
			this.ultraLabel1.Appearance = appearance1;
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.exportCVSToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// infoToolStripMenuItem
			// 
			this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
			resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
			this.infoToolStripMenuItem.Click += new System.EventHandler(this.InfoToolStripMenuItemClick);
			// 
			// exportCVSToolStripMenuItem
			// 
			this.exportCVSToolStripMenuItem.Name = "exportCVSToolStripMenuItem";
			resources.ApplyResources(this.exportCVSToolStripMenuItem, "exportCVSToolStripMenuItem");
			this.exportCVSToolStripMenuItem.Click += new System.EventHandler(this.ExportCvsToolStripMenuItemClick);
			// 
			// itemListControl
			// 
			resources.ApplyResources(this.itemListControl, "itemListControl");
			this.itemListControl.ContextMenuStrip = this.contextMenuStrip1;
			this.itemListControl.FixedRowsLimit = 0;
			this.itemListControl.IsCheckable = false;
			this.itemListControl.Name = "itemListControl";
			this.itemListControl.ShowDataPointDetails = false;
			this.itemListControl.DataPointDoubleClicked += new global::RENLEZA.Core.Platform.ValueItemHandler(this.ItemListControlDataPointDoubleClicked);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			// 
			// SnapshotMismatchDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.itemListControl);
			this.Controls.Add(this.ultraLabel1);
			this.Name = "SnapshotMismatchDialog";
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
    }
}
