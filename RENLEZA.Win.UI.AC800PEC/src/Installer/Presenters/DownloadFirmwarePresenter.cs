/*
 * Handles a base firmware download from an archive to a controller, with the IP-configuration
 * checkbox hidden. The controller's download service must report the same release for the archive
 * and the controller. If it does, the archive, controller and stop-and-reboot flag go to
 * UpdateManager's firmware download thread.
 */
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.Services;

namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters
{
    internal class DownloadFirmwarePresenter : DownloadPresenterBase<DownloadArgumentsBase>
    {
        private const string DownloadFirmwareString = "Download base firmware";

        protected override string Name
        { get { return DownloadFirmwareString; } }

        public DownloadFirmwarePresenter(IReadOnlyPecTargetList pecTargetList, UpdateManager updateManager)
            : base(pecTargetList, updateManager)
        {
        }

        protected override void InitControls()
        {
            base.InitControls();
            View.IsIpConfigCheckboxVisible = false;
        }

        protected override void PerformChecks(DownloadArgumentsBase args)
        {
            // A matching release returns at once and leaves args valid. On a mismatch the error
            // and the cancellation are logged, the user sees the error, controls are re-enabled
            // and args are invalidated.
            if (args.SelectedPec.ServicesProvider.GetService<IDownloadService>().CheckSameRelease(args.SelectedArchive))
                return;

            RENLEZA.Core.Log.CTLog.Instance.Log(args.SelectedPec.Identification, "Download base firmware error");
            View.ShowError("Download base firmware error", "The release of the controller and the release of the archive must be same for a base firmware download.\nOnly the revision may differ.");
            RENLEZA.Core.Log.CTLog.Instance.Log(args.SelectedPec.Identification, "Download base firmware cancelled.");
            EnableControls();
            args.Invalidate();
        }
        protected override void PerformDownload(DownloadArgumentsBase args)
        {
            // StopAndReboot fills both the third and sixth positions, and false goes where
            // DownloadPresenter passes IpFromArchive and true.
            UpdateManager.DownloadFirmwareInThread(new DRAVEVIO.CT.PecTool.Core.ArgumentsDownload(args.SelectedArchive, args.SelectedPec, args.StopAndReboot, false, false, args.StopAndReboot));
        }
    }
}
