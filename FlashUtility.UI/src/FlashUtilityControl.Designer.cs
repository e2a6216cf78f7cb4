using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using FlashUtility.UI.Presenters;

namespace FlashUtility.UI
{
    partial class FlashUtilityControl
    {
        /// <summary>
        /// Zordner f端r erforderliche Designervariablen.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gel旦hscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            UnbindPresenter();

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode f端r die Designeruntersttzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor ge痔dert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlashUtilityControl));
            this.panelCITappl = new System.Windows.Forms.Panel();
            this.btnCITapplUploadOPCFiles = new System.Windows.Forms.Button();
            this.gB_OPC = new System.Windows.Forms.GroupBox();
            this.cmbCITappPath = new RENLEZA.Win.UI.Common.HistoryComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.cbDownloadOPC = new System.Windows.Forms.CheckBox();
            this.ckboxReboot = new System.Windows.Forms.CheckBox();
            this.btnCITapplDelete = new System.Windows.Forms.Button();
            this.btnCITapplDownload = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelCITappl.SuspendLayout();
            this.gB_OPC.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCITappl
            // 
            this.panelCITappl.Controls.Add(this.btnCITapplUploadOPCFiles);
            this.panelCITappl.Controls.Add(this.gB_OPC);
            this.panelCITappl.Controls.Add(this.ckboxReboot);
            this.panelCITappl.Controls.Add(this.btnCITapplDelete);
            this.panelCITappl.Controls.Add(this.btnCITapplDownload);
            resources.ApplyResources(this.panelCITappl, "panelCITappl");
            this.panelCITappl.Name = "panelCITappl";
            // 
            // btnCITapplUploadOPCFiles
            // 
            resources.ApplyResources(this.btnCITapplUploadOPCFiles, "btnCITapplUploadOPCFiles");
            this.btnCITapplUploadOPCFiles.Name = "btnCITapplUploadOPCFiles";
            this.toolTip1.SetToolTip(this.btnCITapplUploadOPCFiles, resources.GetString("btnCITapplUploadOPCFiles.ToolTip"));
            this.btnCITapplUploadOPCFiles.UseVisualStyleBackColor = true;
            this.btnCITapplUploadOPCFiles.Click += new System.EventHandler(this.OnCitAppUploadOpcFilesClick);
            // 
            // gB_OPC
            // 
            resources.ApplyResources(this.gB_OPC, "gB_OPC");
            this.gB_OPC.Controls.Add(this.cmbCITappPath);
            this.gB_OPC.Controls.Add(this.label5);
            this.gB_OPC.Controls.Add(this.btnBrowse);
            this.gB_OPC.Controls.Add(this.cbDownloadOPC);
            this.gB_OPC.Name = "gB_OPC";
            this.gB_OPC.TabStop = false;
            // 
            // cmbCITappPath
            // 
            resources.ApplyResources(this.cmbCITappPath, "cmbCITappPath");
            this.cmbCITappPath.FormattingEnabled = true;
            this.cmbCITappPath.HistoryFile = null;
            this.cmbCITappPath.Name = "cmbCITappPath";
            this.cmbCITappPath.NumberMaxHistoryItems = 10;
            this.toolTip1.SetToolTip(this.cmbCITappPath, resources.GetString("cmbCITappPath.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.toolTip1.SetToolTip(this.btnBrowse, resources.GetString("btnBrowse.ToolTip"));
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // cbDownloadOPC
            // 
            resources.ApplyResources(this.cbDownloadOPC, "cbDownloadOPC");
            this.cbDownloadOPC.Checked = true;
            this.cbDownloadOPC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDownloadOPC.Name = "cbDownloadOPC";
            this.toolTip1.SetToolTip(this.cbDownloadOPC, resources.GetString("cbDownloadOPC.ToolTip"));
            this.cbDownloadOPC.UseVisualStyleBackColor = true;
            this.cbDownloadOPC.Click += new System.EventHandler(this.DownloadOpcCheckedChanged);
            // 
            // ckboxReboot
            // 
            resources.ApplyResources(this.ckboxReboot, "ckboxReboot");
            this.ckboxReboot.Checked = true;
            this.ckboxReboot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckboxReboot.Name = "ckboxReboot";
            this.toolTip1.SetToolTip(this.ckboxReboot, resources.GetString("ckboxReboot.ToolTip"));
            this.ckboxReboot.UseVisualStyleBackColor = true;
            this.ckboxReboot.CheckedChanged += new System.EventHandler(this.CkboxRebootCheckedChanged);
            // 
            // btnCITapplDelete
            // 
            resources.ApplyResources(this.btnCITapplDelete, "btnCITapplDelete");
            this.btnCITapplDelete.Name = "btnCITapplDelete";
            this.toolTip1.SetToolTip(this.btnCITapplDelete, resources.GetString("btnCITapplDelete.ToolTip"));
            this.btnCITapplDelete.UseVisualStyleBackColor = true;
            this.btnCITapplDelete.Click += new System.EventHandler(this.OnCitAppDeleteClick);
            // 
            // btnCITapplDownload
            // 
            resources.ApplyResources(this.btnCITapplDownload, "btnCITapplDownload");
            this.btnCITapplDownload.Name = "btnCITapplDownload";
            this.toolTip1.SetToolTip(this.btnCITapplDownload, resources.GetString("btnCITapplDownload.ToolTip"));
            this.btnCITapplDownload.UseVisualStyleBackColor = true;
            this.btnCITapplDownload.Click += new System.EventHandler(this.OnCitAppDownloadClick);
            // 
            // FlashUtilityControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.panelCITappl);
            this.Name = "FlashUtilityControl";
            this.panelCITappl.ResumeLayout(false);
            this.panelCITappl.PerformLayout();
            this.gB_OPC.ResumeLayout(false);
            this.gB_OPC.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private GroupBox gB_OPC;
        private Label label5;
        private Button btnBrowse;
        private CheckBox cbDownloadOPC;
        private CheckBox ckboxReboot;
        private Button btnCITapplDelete;
        private Button btnCITapplDownload;
        private ToolTip toolTip1;
        private HistoryComboBox cmbCITappPath;
        private readonly IStatusControl _statusControl;
        private readonly DRAVEVIO.CT.PecTool.Core.UpdateManager _updateManager;
        private FlashUtilityPresenter _presenter;
        private Panel panelCITappl;
        private Button btnCITapplUploadOPCFiles;

        public IStatusControl StatusControl
        {
            get { return _statusControl; }
        }

        public bool IsRebootChecked
        {
            set
            {
                Synchronize(() => ckboxReboot.Checked = value);
            }
        }

        public bool IsDownloadOpcChecked
        {
            set { Synchronize(() => cbDownloadOPC.Checked = value); }
        }

        public bool IsDownloadOpcEnabled
        {
            set { Synchronize(() => cbDownloadOPC.Enabled = value); }
        }

        public string ControlBuilderProjectPath
        {
            get { return Synchronize(() => cmbCITappPath.Text); }
        }

        public bool IsControlBuilderProjectPathEnabled
        {
            set { Synchronize(() => cmbCITappPath.Enabled = value); }
        }

        public bool DownloadAppButtonEnabled
        {
            set { Synchronize(() => btnCITapplDownload.Enabled = value); }
        }

        public bool DeleteButtonEnabled
        {
            set { Synchronize(() => btnCITapplDelete.Enabled = value); }
        }

        public bool MainPanelEnabled
        {
            set { Synchronize(() => panelCITappl.Enabled = value); }
        }

        public bool IsBrowseButtonEnabled
        {
            set { Synchronize(() => btnBrowse.Enabled = value); }
        }

        public int ItemsInHistoryCount
        {
            get { return Synchronize(() => cmbCITappPath.Items.Count); }
        }

        public string FirstItemInHistory
        {
            get { return Synchronize(() => cmbCITappPath.Items[0].ToString()); }
        }

        private readonly Dictionary<ICombinedPecTarget, FlashUtilityPresenter> _presenters =
            new Dictionary<ICombinedPecTarget, FlashUtilityPresenter>();

        private FlashUtilityControl()
        {
            InitializeComponent();
        }

        public FlashUtilityControl(IStatusControl statusControl, UpdateManager updateManager)
            : this()
        {
            if (statusControl == null)
                throw new ArgumentNullException("statusControl");

            if (updateManager == null)
                throw new ArgumentNullException("updateManager");

            _statusControl = statusControl;
            _updateManager = updateManager;
        }

        public void Init(FlashUtilityPresenter presenter)
        {
            if (presenter == null)
                throw new ArgumentNullException("presenter");

            _presenter = presenter;
        }

        private T Synchronize<T>(Func<T> action)
        {
            if (InvokeRequired)
            {
                return (T)Invoke(action);
            }
            return action();
        }

        public void AddControlBuilderProjectPath(string path)
        {
            cmbCITappPath.Add(path);
        }

        public void ShowMessage(string message)
        {
            Synchronize(() => MessageBox.Show(this, message));
        }

        public void ShowErrorMessage(string message, string title)
        {
            Synchronize(() => MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error));
        }

        public void SetHistoryFilePath(string path)
        {
            cmbCITappPath.HistoryFile = path;
        }

        public void SaveHistory()
        {
            cmbCITappPath.SaveHistory();
        }

        public void UpdateCursor(bool busy)
        {
            Synchronize(() => Cursor = busy
                ? Cursors.WaitCursor
                : Cursors.Default
                );
        }

        public string GetPath(Environment.SpecialFolder rootFolder, string initalPath)
        {
            using (var dialog = new FolderBrowserDialog()
            {
                RootFolder = rootFolder,
                SelectedPath = initalPath
            })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                return dialog.SelectedPath;
            }
        }

        private void OnCitAppUploadOpcFilesClick(object sender, EventArgs e)
        {
            _presenter.UploadOpcFiles();
        }

        private void OnCitAppDeleteClick(object sender, EventArgs e)
        {
            _presenter.DeleteApp();
        }

        private void OnCitAppDownloadClick(object sender, EventArgs e)
        {
            _presenter.DownloadApp();
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            _presenter.BrowseForPath();
        }

        private void DownloadOpcCheckedChanged(object sender, EventArgs e)
        {
            _presenter.UpdateOpcDownload(cbDownloadOPC.Checked);
        }

        private void UnbindPresenter()
        {
            if (_presenter == null)
                return;

            _presenter.UnbindView();
        }

        private void CkboxRebootCheckedChanged(object sender, EventArgs e)
        {
            _presenter.UpdateReboot(ckboxReboot.Checked);
        }

        public void UpdateView(ICombinedPecTarget combinedPecTarget)
        {
            if (_presenter != null)
                _presenter.UnbindView();

            _presenter = GetPresenter((IOnlineCombinedPecTarget)combinedPecTarget);
            Init(_presenter);
            _presenter.Init(this);
        }

        private FlashUtilityPresenter GetPresenter(IOnlineCombinedPecTarget pecTarget)
        {
            FlashUtilityPresenter presenter;

            if (_presenters.TryGetValue(pecTarget, out presenter))
            {
                return presenter;
            }

            var model = new FlashUtilityModel(pecTarget);

            _presenters[pecTarget] = new FlashUtilityPresenter(model, _updateManager);

            return _presenters[pecTarget];
        }
    }
}
