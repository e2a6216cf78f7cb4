using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Devices.Services.ComponentInformation;
using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.SWVersions
{
    /// <summary>
    /// The SWVersions sub-tab: a grid of the controller's software components and versions. UpdateConfigView keeps
    /// the target in Tag and, while shown and connected, asks the device for its component information.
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
            if (!Visible || combinedPecTarget.DeviceManager == null || !combinedPecTarget.DeviceManager.IsConnected)
                return;
            combinedPecTarget.DeviceManager.ServiceProvider.GetDeviceService<IComponentInformationProvider>().GetComponentInformationAsync();
        }
    }
}
