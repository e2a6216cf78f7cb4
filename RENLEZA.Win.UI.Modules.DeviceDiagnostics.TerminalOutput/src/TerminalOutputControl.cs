using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Devices.Services.ReadLog;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.TerminalOutput
{
    /// <summary>
    /// The TerminalOutput sub-tab: the controller's log buffer as text. UpdateConfigView keeps the target in Tag and,
    /// while shown (again) and connected or offline, asks the device for its log buffer; the answer comes back through DisplayLogBuffer.
    /// </summary>
    public class TerminalOutputControl : UserControl
    {
        private readonly TextBox _log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        public TerminalOutputControl()
        {
            Controls.Add(_log);
        }

        public void DisplayLogBuffer(LogBufferResponse entries)
        {
            _log.Text = entries == null ? string.Empty : entries.LogBuffer;
        }

        public void UpdateConfigView(ICtCombinedPecTarget combinedPecTarget)
        {
            if (combinedPecTarget == null)
                return;
            Tag = combinedPecTarget;
            if (!Visible || combinedPecTarget.DeviceManager == null || !(combinedPecTarget.DeviceManager.IsConnected || combinedPecTarget.DeviceManager.IsOfflineController))
                return;
            combinedPecTarget.DeviceManager.ServiceProvider.GetDeviceService<IReadLogProvider>().ReadLogBufferAsync();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateConfigView(Tag as ICtCombinedPecTarget);
        }
    }
}
