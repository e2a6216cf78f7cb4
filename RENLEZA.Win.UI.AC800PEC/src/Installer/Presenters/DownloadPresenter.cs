/*
 * Handles a full archive download to a controller. When controls are enabled, it allows the
 * IP-configuration checkbox only if the selected archive holds both IP configuration files. Before
 * the download it copies the checkbox into the arguments and asks the controller's download
 * service whether the download is secure. An error or a refused warning stops the download with an
 * exception, and otherwise UpdateManager's download thread runs it.
 */
using System;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.Services;

namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters
{
    internal class DownloadPresenter : DownloadPresenterBase<FullDownloadArguments>
    {
        private const string DownloadArchiveString = "Download archive";

        protected override string Name
        { get { return DownloadArchiveString; } }

        public DownloadPresenter(IReadOnlyPecTargetList pecTargetList, UpdateManager updateManager)
            : base(pecTargetList, updateManager)
        {
        }

        public override void EnableControls()
        {
            // Set off first, so it stays off when no archive can be found or opened.
            View.IsIpConfigCheckboxEnabled = false;
            IPecTarget selectedArchive = null;

            var targetToDownload = PecTargetList.Find(View.SelectedFile);
            if (targetToDownload != null)
                selectedArchive = targetToDownload.PecTarget;

            if (selectedArchive != null)
            {
                UpdateIpConfigEnabled(selectedArchive);
            }
            else
            {
                // If the selected file is not in the target list, AddArchive supplies an archive,
                // which is disposed once checked. A listed target is left undisposed.
                selectedArchive = AddArchive();
                if (selectedArchive != null)
                {
                    UpdateIpConfigEnabled(selectedArchive);
                    selectedArchive.Dispose();
                }
            }

            base.EnableControls();
        }

        private void UpdateIpConfigEnabled(PECConfigurator.BL.Core.Target.IPecTarget selectedArchive)
        {
            // Both files must exist, so an archive holding only one of them leaves the checkbox
            // disabled.
            View.IsIpConfigCheckboxEnabled = selectedArchive.TargetAccess.IsFile(@"flash\sys\config\ipTarget0.cfg") &&
                                             selectedArchive.TargetAccess.IsFile(@"flash\sys\config\ipGateway.xml");
        }

        protected override void PerformChecks(FullDownloadArguments args)
        {
            args.IpFromArchive = View.IsIpConfigCheckboxChecked;
            string message = null, error = null;
            // A secure result returns at once. Otherwise an error string throws, no error and no
            // message lets the download proceed silently, and a message needs the user's
            // confirmation, with a refusal throwing.
            if (args.SelectedPec.ServicesProvider.GetService<IDownloadService>().CheckSecureDownload(args.SelectedArchive, ref message, ref error))
                return;

            if (error != null)
            {
                throw new Exception(error + "\nNo download can be performed.");
            }

            if (message == null)
                return;

            if (!View.IsConfirmed("Non-secure download",
                                  message + Environment.NewLine + "Do you want to perform a non-secure download?"))
                throw new Exception("Store to target cancelled by user");
        }

        protected override void PerformDownload(FullDownloadArguments args)
        {
            // Unlike the firmware download, the IP choice and true fill the fourth and fifth
            // positions.
            UpdateManager.DownloadInThread(new DRAVEVIO.CT.PecTool.Core.ArgumentsDownload(
                                               args.SelectedArchive,
                                               args.SelectedPec,
                                               args.StopAndReboot,
                                               args.IpFromArchive,
                                               true,
                                               args.StopAndReboot));
        }
    }
}
