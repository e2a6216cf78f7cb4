/*
 * Collects remarks and a target file for a log export. The constructor fills both fields and
 * forces the suggested path to end in .logs. The browse button on the file box opens a save dialog
 * seeded from the current path and writes the choice back. FullPath is the file box text itself,
 * and FolderName and FileName are split from it each time they are read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RENLEZA.Win.UI.Plugins.Editors;
using Infragistics.Win.UltraWinEditors;

namespace DRAVEVIO.CT.Win.UI.Editors.PecTool
{
    public class ExportLogsDialog : global::RENLEZA.Win.UI.CTDialog, IExportLogsDialog
    {
        private System.ComponentModel.IContainer components = null;
        private global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox txtRemarks;
        private Infragistics.Win.Misc.UltraButton btnOk;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraLabel lblFile;
        private UltraTextEditor txtFile;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;

        public string Remarks
        {
            get { return this.txtRemarks.Text; }
            set { this.txtRemarks.Text = value; }
        }

        public string[] Mru { get; set; }

        public string FullPath
        {
            get { return this.txtFile.Text; }
            set { this.txtFile.Text = value; }
        }

        public DialogResult ShowExportDialog()
        {
            return ShowDialog();
        }

        public string FolderName
        {
            get
            {
                // For example "C:\Logs\run.logs" gives "C:\Logs" here and "run.logs" from
                // FileName.
                return Path.GetDirectoryName(FullPath);
            }
        }

        public string FileName
        {
            get
            {
                return Path.GetFileName(FullPath);
            }
        }

        public ExportLogsDialog(string suggestedPath, string remarks)
        {
            this.InitializeComponent();
            // Multi-line, top-aligned remarks are set in code after the designer layout is
            // applied.
            this.txtRemarks.TextEditor.Multiline = true;
            this.txtRemarks.TextEditor.Appearance.TextVAlign = Infragistics.Win.VAlign.Top;
            Remarks = remarks;
            string ext = Path.GetExtension(suggestedPath);
            // Path.GetExtension returns null only for a null path, so this rejects a null
            // suggestedPath; a path without an extension gives an empty string and is extended
            // below.
            if (ext == null)
            {
                throw new ArgumentException("Suggested path should be provided with extension", "suggestedPath");
            }
            // Case-sensitive comparison: "export" becomes "export.logs", "export.txt" becomes
            // "export.txt.logs", and "export.LOGS" also gets ".logs" appended.
            if (! ext.Equals(".logs"))
            {
                suggestedPath += ".logs";
            }
            FullPath = suggestedPath;
        }

        private void TxtFileEditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog()
            {
                RestoreDirectory = true,
                DefaultExt = ".logs",
                Filter = "Logs files (*.logs)|*.logs|All files (*.*)|*.*",
                InitialDirectory = Path.GetDirectoryName(FullPath),
                FileName = Path.GetFileName(FullPath),
            })
            {
                // Cancelling the save dialog keeps the current path.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                FullPath = dialog.FileName;
            }
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportLogsDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.txtRemarks = new global::RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.lblFile = new Infragistics.Win.Misc.UltraLabel();
            this.txtFile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile)).BeginInit();
            this.SuspendLayout();
            // 
            // txtRemarks
            // 
            resources.ApplyResources(this.txtRemarks, "txtRemarks");
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.SelectionLength = 0;
            this.txtRemarks.SelectionStart = 0;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // lblFile
            // 
            resources.ApplyResources(appearance1, "appearance1");
            this.lblFile.Appearance = appearance1;
            resources.ApplyResources(this.lblFile, "lblFile");
            this.lblFile.Name = "lblFile";
            // 
            // txtFile
            // 
            resources.ApplyResources(editorButton1, "editorButton1");
            this.txtFile.ButtonsRight.Add(editorButton1);
            resources.ApplyResources(this.txtFile, "txtFile");
            this.txtFile.Name = "txtFile";
            this.txtFile.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TxtFileEditorButtonClick);
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(appearance2, "appearance2");
            this.ultraLabel1.Appearance = appearance2;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ExportLogsDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtRemarks);
            this.Controls.Add(this.ultraLabel1);
            this.Name = "ExportLogsDialog";
            ((System.ComponentModel.ISupportInitialize)(this.txtFile)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
