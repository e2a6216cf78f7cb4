/*
 * Dialog that returns the download targets the user picks, in IpAddressList. The constructor fills
 * a checked list with each controller's identification and connects the address combo box to its
 * history file. On OK, ticked entries win: they are copied in without duplicates, and the dialog
 * closes with OK. The typed address is used only when nothing is ticked, and it must first pass
 * the combo box's SelectedIPAddress check. On failure or empty input, an error is shown and
 * DialogResult is reset to None, so the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENLEZA.Core.Util;
using DRAVEVIO.CT.PecTool.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.SystemDownload
{
    internal partial class AvailableTargetsForm : Form
    {
        public List<string> IpAddressList
        {
            get { return _ipAddressList; }
        }

        private readonly List<string> _ipAddressList = new List<string>();

        public AvailableTargetsForm(IEnumerable<IOnlineCombinedPecTarget> controllers)
        {
            if (controllers == null)
            {
                throw new ArgumentNullException("controllers");
            }

            InitializeComponent();

            comboBoxIPAddress.HistoryFile = FileUtil.GetConfigurationFilePath("IP_history.xml");

            // Fill check list with the identification of each combined target
            foreach (var target in controllers)
            {
                checkedListBoxAvailableControllers.Items.Add(target.Identification);
            }
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            // If one or more controller/archives are selected from the CheckedListBox, 
            // return the checked entries as strings in _ipAddressList member list
            if (checkedListBoxAvailableControllers.CheckedItems.Count > 0)
            {
                foreach (string item in checkedListBoxAvailableControllers.CheckedItems)
                {
                    // Two targets with the same identification give one entry.
                    if (!_ipAddressList.Contains(item))
                    {
                        _ipAddressList.Add(item);
                    }
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            else if (comboBoxIPAddress.Text.Length != 0)
            {
                try
                {
                    // The value is read only as validation: if it throws, the catch reports it and
                    // nothing is added. The raw Text, not the parsed value, is what gets stored.
                    var ipAddress = comboBoxIPAddress.SelectedIPAddress;
                    _ipAddressList.Add(comboBoxIPAddress.Text);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "IP address error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // None keeps the modal form open so the user can correct the address.
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                MessageBox.Show("Please select an archive or enter a IP address.", "No controller selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
            }
        }
    }
}
