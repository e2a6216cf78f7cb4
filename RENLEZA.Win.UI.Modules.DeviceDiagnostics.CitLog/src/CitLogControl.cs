using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Devices.Services.CitLog;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.CitLog
{
    /// <summary>
    /// The CitLog sub-tab: the controller's Control IT log as text. UpdateConfigView keeps the target in Tag and,
    /// while shown (again) and connected or offline, asks the device for its log; the answer comes back through DisplayCitLog.
    /// </summary>
    public class CitLogControl : UserControl
    {
        private readonly TextBox _log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public CitLogControl()
        {
            Controls.Add(_log);
        }

        public void DisplayCitLog(CitLogResponse entries)
        {
            _log.Text = entries == null ? string.Empty : entries.CitLog;
        }

        public void UpdateConfigView(ICtCombinedPecTarget combinedPecTarget)
        {
            if (combinedPecTarget == null)
                return;
            if (!ReferenceEquals(Tag, combinedPecTarget))
                _log.Text = string.Empty;
            Tag = combinedPecTarget;
            if (!Visible || combinedPecTarget.DeviceManager == null || !(combinedPecTarget.DeviceManager.IsConnected || combinedPecTarget.DeviceManager.IsOfflineController))
                return;
            combinedPecTarget.DeviceManager.ServiceProvider.GetDeviceService<ICitLogProvider>().ReadCitLogAsync();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateConfigView(Tag as ICtCombinedPecTarget);
        }
    }
}
