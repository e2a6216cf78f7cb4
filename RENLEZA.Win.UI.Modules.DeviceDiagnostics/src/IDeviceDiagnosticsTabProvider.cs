using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics
{
    /// <summary>
    /// A sub-tab of the Device Diagnostics tab: shows the selected target and runs the host's toolbar commands.
    /// </summary>
    public interface IDeviceDiagnosticsTabProvider : IModuleProvider, IPecTargetSink<ICtCombinedPecTarget>
    {
        void Refresh();

        void MenuOpen();

        void MenuExportCsv();

        void MenuSave();
    }
}
