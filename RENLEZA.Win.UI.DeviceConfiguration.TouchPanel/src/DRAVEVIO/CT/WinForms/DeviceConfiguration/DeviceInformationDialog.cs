using System.Drawing;
using System.Windows.Forms;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.WinForms.DeviceConfiguration
{
    /// <summary>
    /// Shows what a device tells about itself: model, manager, name, id and version.
    /// </summary>
    public class DeviceInformationDialog : Form
    {
        public DeviceInformationDialog(IDeviceInformation information)
        {
            Text = "Device information";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 175);
            var list = new ListView { View = View.Details, Location = new Point(12, 12), Size = new Size(376, 120), HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };
            list.Columns.Add("", 120);
            list.Columns.Add("", 250);
            list.Items.Add(new ListViewItem(new[] { "Model", information.ModelName }));
            list.Items.Add(new ListViewItem(new[] { "Device manager", information.DeviceManagerId }));
            list.Items.Add(new ListViewItem(new[] { "Name", information.DeviceName }));
            list.Items.Add(new ListViewItem(new[] { "Id", information.DeviceId }));
            list.Items.Add(new ListViewItem(new[] { "Version", information.DeviceVersion == null ? string.Empty : information.DeviceVersion.ToString() }));
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(313, 142) };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
        }
    }
}
