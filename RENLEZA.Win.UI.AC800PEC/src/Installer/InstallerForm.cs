using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.AC800PEC.Installer
{
    /// <summary>
    /// The download / upload dialog: an archive file and a controller IP address (both with history),
    /// options, and Compare / Execute; what the buttons do is the mode's (presenter's) business.
    /// </summary>
    internal class InstallerForm : Form, IInstallerFormView
    {
        private readonly IInstallerMode _mode;
        private readonly Label _fileLabel = new Label { Location = new Point(12, 15), AutoSize = true, Text = "File:" };
        private readonly CheckBox _ipConfigCheckBox = new CheckBox { Location = new Point(100, 75), AutoSize = true, Text = "Download IP configuration" };
        private readonly CheckBox _rebootCheckBox = new CheckBox { Location = new Point(100, 100), AutoSize = true, Text = "Stop applications and reboot" };
        private readonly Button _compareButton = new Button { Location = new Point(232, 135), Text = "Compare" };
        private readonly Button _executeButton = new Button { Location = new Point(313, 135), Width = 100 };
        private readonly Button _cancelButton = new Button { Location = new Point(419, 135), Text = "Cancel", DialogResult = DialogResult.Cancel };

        public readonly HistoryComboBox comboBoxFile = new HistoryComboBox { Location = new Point(100, 12), Width = 300 };
        public readonly HistoryComboBox comboBoxIp = new HistoryComboBox { Location = new Point(100, 45), Width = 300 };
        public readonly Button buttonNewSelArchive = new Button { Location = new Point(406, 11), Width = 88 };

        public InstallerForm(IInstallerMode mode)
        {
            if (mode == null) throw new ArgumentNullException("mode");
            _mode = mode;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(506, 170);
            Controls.AddRange(new Control[] { _fileLabel, comboBoxFile, buttonNewSelArchive, new Label { Location = new Point(12, 48), AutoSize = true, Text = "IP address:" },
                comboBoxIp, _ipConfigCheckBox, _rebootCheckBox, _compareButton, _executeButton, _cancelButton });
            CancelButton = _cancelButton;
            buttonNewSelArchive.Click += (sender, e) => _mode.ShowDialog();
            _compareButton.Click += (sender, e) => _mode.Compare();
            _executeButton.Click += (sender, e) => _mode.Execute();
            comboBoxFile.TextChanged += (sender, e) => _mode.EnableControls();
            comboBoxIp.TextChanged += (sender, e) => _mode.EnableControls();
            _mode.Init(this);
        }

        public string FilesHistoryFile { set { comboBoxFile.HistoryFile = value; } }
        public string IpAddressesHistoryFile { set { comboBoxIp.HistoryFile = value; } }
        public string ArchiveButtonText { set { buttonNewSelArchive.Text = value; } }
        public bool ArchiveButtonEnabled { set { buttonNewSelArchive.Enabled = value; } }
        public string ExecuteButtonText { set { _executeButton.Text = value; } }
        public bool IsIpConfigCheckboxVisible { set { _ipConfigCheckBox.Visible = value; } }
        public bool IsIpConfigCheckboxEnabled { set { _ipConfigCheckBox.Enabled = value; } }
        public bool IsIpConfigCheckboxChecked { get { return _ipConfigCheckBox.Checked; } }
        public bool IsStopApplicationsAndRebootCheckBoxVisible { set { _rebootCheckBox.Visible = value; } }
        public bool IsStopApplicationsAndRebootCheckBoxEnabled { set { _rebootCheckBox.Enabled = value; } }
        public bool IsStopApplicationsAndRebootCheckBoxChecked { get { return _rebootCheckBox.Checked; } }
        public string SomeLabelText { set { _fileLabel.Text = value; } }
        public string SelectedFile { get { return comboBoxFile.Text; } }
        public bool FileSelectionButtonEnabled { get; set; } = true; // whether file selection is offered; ArchiveButtonEnabled sets the button
        public bool IsCompareButtonEnabled { set { _compareButton.Enabled = value; } }
        public bool IsCancelButtonEnabled { set { _cancelButton.Enabled = value; } }
        public bool IsExecuteButtonEnabled { set { _executeButton.Enabled = value; } }

        public IPAddress SelectedIpAddress
        {
            get
            {
                IPAddress address;
                return IPAddress.TryParse(comboBoxIp.Text.Trim(), out address) ? address : null;
            }
        }

        public void ShowOpenDialog()
        {
            using (var dialog = new OpenFileDialog { Filter = Properties.Resources.Archive_files })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) SelectFile(dialog.FileName);
            }
        }

        public void ShowSaveDialog()
        {
            using (var dialog = new SaveFileDialog { Filter = Properties.Resources.Archive_files })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK) SelectFile(dialog.FileName);
            }
        }

        private void SelectFile(string fileName)
        {
            comboBoxFile.Add(fileName);
            comboBoxFile.Text = fileName;
        }

        public void ShowError(string title, string message)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool IsConfirmed(string title, string message)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
