/*
 * Fills a grid with one row per given controller, each greyed out and locked while a thread-pool
 * work item tries to connect to it. Each result is marshalled back to the UI thread, which unlocks
 * the row and shows the release, or marks the row unavailable. Rows whose target reports a reboot
 * flag start checked. On OK the checked, unlocked rows are collected. If any of them shows a
 * release in the critical range, a Yes/No warning lists them, and only Yes passes the addresses to
 * the download manager's reboot call; the form closes either way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using DRAVEVIO.CT.PecTool.Core.SystemDownload;

using RENLEZA.Core.Log;
using RENLEZA.Win.UI.AC800PEC.Properties;

using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally;

using LansaLin.DA.TargetAccessException;

namespace RENLEZA.Win.UI.AC800PEC.SystemDownload
{
    internal class SystemRebootForm : Form
    {
        /// <summary>
        /// These names serve both for cell lookups and as resource keys in InitializeComponent, so
        /// a rename must keep both uses in step.
        /// </summary>
        private const string StatusColumnName = "dgvcStatus";
        private const string SelectedColumnName = "dgvcSelected";
        private const string AddressColumnName = "dgvcAddress";

        private readonly SystemDownloadManager _systemDownloadManager;
        private readonly IEnumerable<IFtpPecTarget> _pecTargets;

        private IContainer components;
        private Button btOk;
        private Button btCancel;
        private Button btSelectAll;
        private Button btDeselectAll;
        private Label label1;
        private DataGridView _dataGridView;
        private DataGridViewCheckBoxColumn dgvcSelected;
        private DataGridViewTextBoxColumn dgvcAddress;
        private DataGridViewTextBoxColumn dgvcStatus;

        public SystemRebootForm(SystemDownloadManager systemDownloadManager, IEnumerable<IFtpPecTarget> pecTargets)
        {
            if (systemDownloadManager == null)
            {
                throw new ArgumentNullException("systemDownloadManager");
            }
            if (pecTargets == null)
            {
                throw new ArgumentNullException("pecTargets");
            }

            InitializeComponent();
            _systemDownloadManager = systemDownloadManager;
            _pecTargets = pecTargets;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (IFtpPecTarget pecTarget in _pecTargets)
            {
                // The row starts unchecked with a placeholder status, and Tag carries the target
                // so the worker can find it. The row is locked before its work item is queued, so
                // it cannot be checked before a connection result arrives.
                int i = _dataGridView.Rows.Add(false, pecTarget.Identification, "Connecting...");
                DataGridViewRow row = _dataGridView.Rows[i];
                row.Tag = pecTarget;
                EnableRow(row, false);
                ThreadPool.QueueUserWorkItem(InitializeRow, row);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. It tries the given target first and falls back to an
        /// FTP-only target built from its identification; if both throw
        /// TargetNotAvailableException, the row is marked unavailable. Any other exception is only
        /// logged, so the row stays locked showing "Connecting...".
        /// </summary>
        private void InitializeRow(object o)
        {
            var row = (DataGridViewRow) o;

            try
            {
                var target = (IFtpPecTarget) row.Tag;
                try
                {
                    target.Open();
                    UpdateItem(row, target);
                }
                catch (TargetNotAvailableException)
                {
                    try
                    {
                        IPecTarget unmanagedTarget = PecTargetFactory.CreateFtpOnlyPecTarget(target.Identification);
                        unmanagedTarget.Open();
                        UpdateItem(row, unmanagedTarget);
                    }
                    catch (TargetNotAvailableException)
                    {
                        UpdateItem(row, null);
                    }
                }
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
            }
        }

        /// <summary>
        /// Invoke is synchronous: the worker waits while this method runs again on the UI thread,
        /// where touching the grid is allowed.
        /// </summary>
        private void UpdateItem(DataGridViewRow row, IPecTarget pecTarget)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<DataGridViewRow, IPecTarget>(UpdateItem), row, pecTarget);
                return;
            }

            // A null target leaves the row locked, so neither OK nor Select All can pick it.
            if (pecTarget == null)
            {
                row.Cells[StatusColumnName].Value = "Not available";
                return;
            }

            // A target that opened without throwing but reports not open leaves the row locked
            // with its placeholder status.
            if (!pecTarget.IsOpen)
            {
                return;
            }            

            EnableRow(row, true);
            row.Cells[StatusColumnName].Value = pecTarget.TargetAccess.Release;

            // The flag can only pre-check the box; it never clears a check the user made.
            if (pecTarget.RebootFlag)
            {
                row.Cells[SelectedColumnName].Value = true;
            }
        }

        /// <summary>
        /// The first three dot-separated parts are compared in order as one version against the
        /// range [min, max). For "5.0.2", the version lies in [5.0.2, 5.0.3), so it is critical.
        /// int.Parse throws on a non-numeric part.
        /// </summary>
        private static bool CritiricalRelease(string softwareRelease)
        {
            string[] releaseParts = softwareRelease.Split('.');

            var minCriticalParts = new[] {5, 0, 2};
            var maxCriticalParts = new[] { 5, 0, 3 };

            // The loop stops at the shortest array, so "5.0" tests only two parts and returns
            // false.
            int compareMin = 0;
            int compareMax = 0;
            for (int i = 0; i < minCriticalParts.Length && i < maxCriticalParts.Length && i < releaseParts.Length; i++)
            {
                int part = int.Parse(releaseParts[i]);
                if (compareMin == 0)
                {
                    compareMin = part.CompareTo(minCriticalParts[i]);
                }
                if (compareMax == 0)
                {
                    compareMax = part.CompareTo(maxCriticalParts[i]);
                }
            }

            return compareMin >= 0 && compareMax < 0;
        }

        private void ButtonOkClick(object sender, EventArgs e)
        {
            var addreses = new List<string>();
            string criticalAddreses = null;
            
            foreach (DataGridViewRow row in _dataGridView.Rows)
            {
                DataGridViewCell cell = row.Cells[SelectedColumnName];
                // Only unlocked rows hold a release string in the status cell, so locked rows are
                // skipped before the cast and the release check.
                if (cell.ReadOnly == false)
                {
                    var check = (bool) cell.Value;

                    if (check)
                    {
                        DataGridViewCell cellAddress = row.Cells[AddressColumnName];
                        var address = (string) cellAddress.Value;
                        addreses.Add(address);

                        if (CritiricalRelease((string)row.Cells[StatusColumnName].Value))
                        {
                            // Each match adds a newline before its address, and the null start
                            // formats as empty, so two matches give "\nA\nB".
                            criticalAddreses = string.Format("{0}\n{1}", criticalAddreses, cellAddress.Value);
                        }
                        
                        
                    }
                }
            }

            if (criticalAddreses != null)
            {
                DialogResult dialogResult = MessageBox.Show(
                    string.Format(Resources.SystemRebootForm_ButtonOK_Click, criticalAddreses), "System Reboot", MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation);

                // Choosing No closes the form without rebooting any controller, including the
                // non-critical ones that were checked.
                if (dialogResult == DialogResult.No)
                {
                    Close();
                    return;
                }
            }
            
            // This is reached with an empty list when nothing was checked.
            _systemDownloadManager.SystemReboot(addreses);
            Close();
        }

        private void OnButtonSelectAllClick(object sender, EventArgs e)
        {
            CheckRows(true);
        }

        private void OnButtonDeselectAllClick(object sender, EventArgs e)
        {
            CheckRows(false);
        }

        /// <summary>
        /// Locked rows are skipped, so bulk selection never picks a pending or unreachable
        /// controller.
        /// </summary>
        private void CheckRows(bool check)
        {
            foreach (DataGridViewRow row in _dataGridView.Rows)
            {
                DataGridViewCell cell = row.Cells[SelectedColumnName];
                if(cell.ReadOnly)
                {
                    continue;
                }

                cell.Value = check;
            }
        }
        /// <summary>
        /// The checkbox's ReadOnly flag is the marker that ButtonOkClick and CheckRows test; the
        /// colours are only visual.
        /// </summary>
        private void EnableRow(DataGridViewRow row, bool enabled)
        {             
            row.Cells[SelectedColumnName].ReadOnly = !enabled;

            foreach(DataGridViewCell cell in row.Cells)
            {
                if (enabled)
                {
                    cell.Style.BackColor = System.Drawing.Color.Empty;
                    cell.Style.ForeColor = System.Drawing.Color.Empty;
                }
                else
                {
                    cell.Style.BackColor = System.Drawing.Color.LightGray;
                    cell.Style.ForeColor = System.Drawing.Color.DarkGray;
                }
            }
            _dataGridView.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from resources keyed by control and column names. Because btCancel
        /// is both the CancelButton and set to DialogResult.Cancel, Esc or a click closes the
        /// dialog without a handler.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SystemRebootForm));
            btOk = new Button();
            btCancel = new Button();
            btSelectAll = new Button();
            btDeselectAll = new Button();
            label1 = new Label();
            _dataGridView = new DataGridView();
            dgvcSelected = new DataGridViewCheckBoxColumn();
            dgvcAddress = new DataGridViewTextBoxColumn();
            dgvcStatus = new DataGridViewTextBoxColumn();
            ((ISupportInitialize) _dataGridView).BeginInit();
            SuspendLayout();

            resources.ApplyResources(btOk, "btOk");
            btOk.Name = "btOk";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += ButtonOkClick;

            resources.ApplyResources(btCancel, "btCancel");
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Name = "btCancel";
            btCancel.UseVisualStyleBackColor = true;

            resources.ApplyResources(btSelectAll, "btSelectAll");
            btSelectAll.Name = "btSelectAll";
            btSelectAll.UseVisualStyleBackColor = true;
            btSelectAll.Click += OnButtonSelectAllClick;

            resources.ApplyResources(btDeselectAll, "btDeselectAll");
            btDeselectAll.Name = "btDeselectAll";
            btDeselectAll.UseVisualStyleBackColor = true;
            btDeselectAll.Click += OnButtonDeselectAllClick;

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            _dataGridView.AllowUserToAddRows = false;
            _dataGridView.AllowUserToDeleteRows = false;
            resources.ApplyResources(_dataGridView, "_dataGridView");
            _dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _dataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            _dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dataGridView.Columns.AddRange(new DataGridViewColumn[] {dgvcSelected, dgvcAddress, dgvcStatus});
            _dataGridView.Name = "_dataGridView";
            _dataGridView.RowHeadersVisible = false;
            _dataGridView.RowTemplate.Height = 24;
            _dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            dgvcSelected.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvcSelected.Frozen = true;
            resources.ApplyResources(dgvcSelected, SelectedColumnName);
            dgvcSelected.Name = SelectedColumnName;

            resources.ApplyResources(dgvcAddress, AddressColumnName);
            dgvcAddress.Name = AddressColumnName;
            dgvcAddress.ReadOnly = true;

            resources.ApplyResources(dgvcStatus, StatusColumnName);
            dgvcStatus.Name = StatusColumnName;
            dgvcStatus.ReadOnly = true;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancel;
            Controls.Add(_dataGridView);
            Controls.Add(label1);
            Controls.Add(btDeselectAll);
            Controls.Add(btSelectAll);
            Controls.Add(btCancel);
            Controls.Add(btOk);
            Name = "SystemRebootForm";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Show;
            ((ISupportInitialize) _dataGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
