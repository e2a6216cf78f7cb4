using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.SystemDownload
{
    /// <summary>
    /// System download: one row per controller related to the chosen archives; the ticked rows get their
    /// archive downloaded (optionally stopping the applications), failures are listed afterwards.
    /// </summary>
    internal class SystemDownloadForm : Form
    {
        private readonly SystemDownloadManager _systemDownloadManager;
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Top, Height = 250, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly CheckBox _stopApplications = new CheckBox { Location = new Point(12, 262), AutoSize = true, Text = "Stop applications and reboot", Checked = true };

        public SystemDownloadForm(SystemDownloadManager systemDownloadManager, TargetComparer targetComparer, IEnumerable<IArchiveCombinedPecTarget> archives)
        {
            if (systemDownloadManager == null) throw new ArgumentNullException("systemDownloadManager");
            _systemDownloadManager = systemDownloadManager;
            Text = "System download";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 300);
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Download", HeaderText = "", FillWeight = 10 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Controller", HeaderText = "Controller", ReadOnly = true });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Archive", HeaderText = "Archive", ReadOnly = true });
            foreach (var archive in archives)
            {
                foreach (string ipAddress in archive.RelatedPecs.Keys)
                {
                    _grid.Rows.Add(true, ipAddress, archive.Identification);
                }
            }
            var ok = new Button { Text = "Download", Location = new Point(432, 266) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(513, 266) };
            ok.Click += (sender, e) => Download();
            Controls.AddRange(new Control[] { _grid, _stopApplications, ok, cancel });
            CancelButton = cancel;
        }

        private void Download()
        {
            var downloads = _grid.Rows.Cast<DataGridViewRow>()
                .Where(row => (bool)row.Cells[0].Value)
                .ToDictionary(row => (string)row.Cells[1].Value, row => (string)row.Cells[2].Value);
            var failed = _systemDownloadManager.SystemDownload(downloads, _stopApplications.Checked);
            if (failed != null && failed.Count > 0)
            {
                MessageBox.Show(this, string.Join(System.Environment.NewLine, failed.Select(f => f.Key + ": " + f.Value)), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
