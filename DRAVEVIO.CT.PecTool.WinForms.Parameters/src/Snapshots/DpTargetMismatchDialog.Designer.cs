namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots
{
    partial class DpTargetMismatchDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExportList = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // itemListControl
            // 
            this.itemListControl.DataPointCheckStateChanged += new global::RENLEZA.Win.UI.Common.Controls.CheckedItemHandler<global::RENLEZA.Core.Platform.IDataPointDescriptor>(this.ItemListControlDataPointCheckStateChanged);
            this.itemListControl.DataPointDoubleClicked += new global::RENLEZA.Core.Platform.ValueItemHandler(this.ItemListControlDataPointDoubleClicked);
            // 
            // btnExportList
            // 
            this.btnExportList.Location = new System.Drawing.Point(693, 569);
            this.btnExportList.Name = "btnExportList";
            this.btnExportList.Size = new System.Drawing.Size(96, 28);
            this.btnExportList.TabIndex = 19;
            this.btnExportList.Text = "Export List";
            this.btnExportList.UseVisualStyleBackColor = true;
            this.btnExportList.Click += new System.EventHandler(this.BtnExportListClick);
            // 
            // DpTargetMismatchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 612);
            this.Controls.Add(this.btnExportList);
            this.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.Name = "DpTargetMismatchDialog";
            this.ShowCancelButton = true;
            this.Text = "Different Data Point Values in compared Snapshot and Target";
            this.Controls.SetChildIndex(this.btnExportList, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.itemListControl, 0);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnExportList;
    }
}
