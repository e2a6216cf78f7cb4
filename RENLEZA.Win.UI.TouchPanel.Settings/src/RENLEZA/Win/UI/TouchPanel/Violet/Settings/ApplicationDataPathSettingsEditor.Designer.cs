namespace RENLEZA.Win.UI.TouchPanel.Violet.Settings
{
    partial class ApplicationDataPathSettingsEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationDataPathSettingsEditor));
            this._folderBrowserEditor = new RENLEZA.Win.UI.Editors.TouchPanel.EditorControls.FolderBrowserEditor();
            this.lblWarningDescription = new System.Windows.Forms.Label();
            this.lblDefaultPath = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _folderBrowserEditor
            // 
            this._folderBrowserEditor.AcceptRelativePaths = false;
            resources.ApplyResources(this._folderBrowserEditor, "_folderBrowserEditor");
            this._folderBrowserEditor.FolderMustExist = true;
            this._folderBrowserEditor.FolderName = "";
            this._folderBrowserEditor.IsReadOnly = false;
            this._folderBrowserEditor.LabelWidth = 145;
            this._folderBrowserEditor.Name = "_folderBrowserEditor";
            this._folderBrowserEditor.RootFolder = System.Environment.SpecialFolder.Desktop;
            this._folderBrowserEditor.ShowNewFolderButton = true;
            this._folderBrowserEditor.ValueChanged += new System.EventHandler (this.FolderBrowserEditorValueChanged);
            // 
            // lblWarningDescription
            // 
            resources.ApplyResources(this.lblWarningDescription, "lblWarningDescription");
            this.lblWarningDescription.Name = "lblWarningDescription";
            // 
            // lblDefaultPath
            // 
            resources.ApplyResources(this.lblDefaultPath, "lblDefaultPath");
            this.lblDefaultPath.Name = "lblDefaultPath";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDefaultPath);
            this.Controls.Add(this.lblWarningDescription);
            this.Controls.Add(this._folderBrowserEditor);
            this.Name = "ApplicationDataPathSettingsEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RENLEZA.Win.UI.Editors.TouchPanel.EditorControls.FolderBrowserEditor _folderBrowserEditor;
        private System.Windows.Forms.Label lblWarningDescription;
        private System.Windows.Forms.Label lblDefaultPath;
    }
}
