using System;
using System.Windows.Forms;
using DRAVEVIO.CT.UI.Infobuffer.Common;
using RENLEZA.Core.Environment;
using RENLEZA.Devices.Services.Infobuffer;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.Modules.Infobuffer
{
    /// <summary>
    /// The Info Buffer tab: a tool strip over the info buffer log of the active device, driven by the <see cref="ModuleHandler"/>.
    /// </summary>
    public class InfobufferUI : CTUserControl, IInfobufferUI, IPluginTimeStamp
    {
        private readonly ModuleHandler _handler;
        private readonly InfobufferLog _log = new InfobufferLog { Dock = DockStyle.Fill };
        private readonly ToolStrip _toolStrip = new ToolStrip();
        private readonly ToolStripButton _refresh = new ToolStripButton("Refresh");
        private readonly ToolStripButton _clear = new ToolStripButton("Clear");
        private readonly ToolStripButton _open = new ToolStripButton("Open");
        private readonly ToolStripButton _save = new ToolStripButton("Save");
        private readonly ToolStripButton _exportCsv = new ToolStripButton("Export CSV");

        public InfobufferUI()
        {
            _handler = new ModuleHandler(this);
            ProcessingTarget = DefaultProcessingTarget.ActiveDevice;
            _refresh.Click += (s, e) => _handler.ReadEventLog();
            _clear.Click += (s, e) => _handler.ClearBuffer();
            _open.Click += (s, e) => _handler.LoadInfobuffer();
            _save.Click += (s, e) => _handler.SaveInfobuffer();
            _exportCsv.Click += (s, e) => _handler.ExportToCsv();
            _toolStrip.Items.AddRange(new ToolStripItem[] { _refresh, _clear, _open, _save, _exportCsv });
            Controls.Add(_log);
            Controls.Add(_toolStrip);
        }

        protected override void InitControl()
        {
            base.InitControl();
            ShowDevice(AppEnvironment.ActiveDevice, null);
        }

        protected override void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e)
        {
            ShowDevice(e.NewDevice, e.OldDevice);
        }

        private void ShowDevice(RENLEZA.Core.Platform.Devices.IDeviceManager newDevice, RENLEZA.Core.Platform.Devices.IDeviceManager oldDevice)
        {
            _handler.UpdateCombinedPecTarget(newDevice, oldDevice);
            _handler.ValidateCommandAvailability();
            _handler.ReadEventLog();
        }

        public void ListEntriesAndRefresh(DeviceInfobufferEntryCollection entries)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<DeviceInfobufferEntryCollection>(ListEntriesAndRefresh), entries);
                return;
            }
            _log.ListEntries(entries);
        }

        public bool OpenInfobufferFileEnabled { set { _open.Enabled = value; } }

        public bool ClearInfobufferEnabled { set { _clear.Enabled = value; } }

        public bool RefreshEnabled { set { _refresh.Enabled = value; } }

        public DateTime GetLastUpdateTime()
        {
            return _handler.LastUpdateTime;
        }
    }
}
