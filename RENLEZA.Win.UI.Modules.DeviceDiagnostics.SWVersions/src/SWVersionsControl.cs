using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Devices.Services.ComponentInformation;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions
{
    /// <summary>
    /// The SWVersions sub-tab: a grid of the controller's software components and versions. UpdateConfigView keeps
    /// the target in Tag and, while shown (again) and connected or offline, asks the device for its component information.
    /// </summary>
    public class SWVersionsControl : UserControl
    {
        private readonly UltraGrid _grid = new UltraGrid { Dock = DockStyle.Fill };

        public SWVersionsControl()
        {
            Controls.Add(_grid);
            GridHandler = new BoundGridHandler<ComponentInformationResponse>(_grid);
        }

        public BoundGridHandler<ComponentInformationResponse> GridHandler { get; private set; }

        public void UpdateConfigView(ICtCombinedPecTarget combinedPecTarget)
        {
            if (combinedPecTarget == null)
                return;
            Tag = combinedPecTarget;
            if (!Visible || combinedPecTarget.DeviceManager == null || !(combinedPecTarget.DeviceManager.IsConnected || combinedPecTarget.DeviceManager.IsOfflineController))
                return;
            combinedPecTarget.DeviceManager.ServiceProvider.GetDeviceService<IComponentInformationProvider>().GetComponentInformationAsync();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateConfigView(Tag as ICtCombinedPecTarget);
        }
    }
}
