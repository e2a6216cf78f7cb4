using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolTip;
namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots {
    partial class SnapshotInfoDialog {
        private IContainer components;
        private UltraToolTipManager toolTipManager;
		private Infragistics.Win.Misc.UltraLabel lblFileNameTitle;
		private Infragistics.Win.Misc.UltraLabel lblFileName;
		private Infragistics.Win.Misc.UltraButton btnOpenFileFolder;
		private Infragistics.Win.Misc.UltraButton btnOK;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent() {
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots.SnapshotInfoDialog));
			this.components = new System.ComponentModel.Container();
			this.toolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.lblFileNameTitle = new Infragistics.Win.Misc.UltraLabel();
			this.lblFileName = new Infragistics.Win.Misc.UltraLabel();
			this.btnOpenFileFolder = new Infragistics.Win.Misc.UltraButton();
			this.btnOK = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// toolTipManager
			// 
			this.toolTipManager.ContainingControl = this;
			this.toolTipManager.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Default;
			// 
			// lblFileNameTitle
			// 
			appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
			this.lblFileNameTitle.Appearance = appearance1;
			resources.ApplyResources(this.lblFileNameTitle, "lblFileNameTitle");
			this.lblFileNameTitle.Name = "lblFileNameTitle";
			// 
			// lblFileName
			// 
			resources.ApplyResources(this.lblFileName, "lblFileName");
			this.lblFileName.Name = "lblFileName";
			// 
			// btnOpenFileFolder
			// 
			resources.ApplyResources(this.btnOpenFileFolder, "btnOpenFileFolder");
			this.btnOpenFileFolder.Name = "btnOpenFileFolder";
			this.btnOpenFileFolder.Click += new System.EventHandler(this.BtnOpenFileFolderClick);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			// 
			// SnapshotInfoDialog
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnOpenFileFolder);
			this.Controls.Add(this.lblFileName);
			this.Controls.Add(this.lblFileNameTitle);
			this.Name = "SnapshotInfoDialog";
			this.ResumeLayout(false);

		}
        #endregion
    }
}
