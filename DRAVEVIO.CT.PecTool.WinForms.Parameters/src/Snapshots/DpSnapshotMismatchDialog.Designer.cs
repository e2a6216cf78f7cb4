namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    using System.Windows.Forms;
    using System.ComponentModel;

    partial class DpSnapshotMismatchDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DpSnapshotMismatchDialog));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editLeftDatapointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editRightDatapointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportCSVFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            // 
            // itemListControl
            // 
            this.itemListControl.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.itemListControl, "itemListControl");
            this.itemListControl.DataPointDoubleClicked += new global::RENLEZA.Core.Platform.ValueItemHandler(this.ItemListControlDataPointDoubleClicked);
            this.itemListControl.DataPointSelected += new global::RENLEZA.Core.Platform.ValueItemHandler(this.ItemListControlDataPointSelected);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.toolStripSeparator1,
            this.editLeftDatapointToolStripMenuItem,
            this.editRightDatapointToolStripMenuItem,
            this.toolStripSeparator2,
            this.exportCSVFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.InfoToolStripMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // editLeftDatapointToolStripMenuItem
            // 
            this.editLeftDatapointToolStripMenuItem.Name = "editLeftDatapointToolStripMenuItem";
            resources.ApplyResources(this.editLeftDatapointToolStripMenuItem, "editLeftDatapointToolStripMenuItem");
            this.editLeftDatapointToolStripMenuItem.Click += new System.EventHandler(this.EditLeftDatapointToolStripMenuItemClick);
            // 
            // editRightDatapointToolStripMenuItem
            // 
            this.editRightDatapointToolStripMenuItem.Name = "editRightDatapointToolStripMenuItem";
            resources.ApplyResources(this.editRightDatapointToolStripMenuItem, "editRightDatapointToolStripMenuItem");
            this.editRightDatapointToolStripMenuItem.Click += new System.EventHandler(this.EditRightDatapointToolStripMenuItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // exportCSVFileToolStripMenuItem
            // 
            this.exportCSVFileToolStripMenuItem.Name = "exportCSVFileToolStripMenuItem";
            resources.ApplyResources(this.exportCSVFileToolStripMenuItem, "exportCSVFileToolStripMenuItem");
            this.exportCSVFileToolStripMenuItem.Click += new System.EventHandler(this.ExportCsvFileToolStripMenuItemClick);
            // 
            // DpSnapshotMismatchDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DpSnapshotMismatchDialog";
            this.ShowCancelButton = true;
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.itemListControl, 0);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCSVFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editLeftDatapointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editRightDatapointToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
