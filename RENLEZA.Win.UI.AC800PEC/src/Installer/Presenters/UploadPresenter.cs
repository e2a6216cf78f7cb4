/*
 * Backs up a controller into an archive. The dialog is relabelled as a backup, both checkboxes are
 * hidden, and a save dialog replaces the open dialog. A chosen archive gets a flash directory
 * created in it. Execution starts the upload thread and closes the dialog only when the archive is
 * idle; for a busy archive it logs, shows an error and re-enables the controls.
 */
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters
{
    internal class UploadPresenter : InstallerPresenterBase
    {
        private const string BackupString = "Backup";

        public UploadPresenter(IReadOnlyPecTargetList pecTargetList, UpdateManager updateManager)
            : base(pecTargetList, updateManager)
        {
        }

        protected override void ExecuteInternal(IFtpPecTarget selectedPec, IZipPecTarget selectedArchive)
        {
            // Any state other than Idle counts as busy, so the dialog stays open for another try.
            if (selectedArchive.State == State.Idle)
            {
                UpdateManager.UploadInThread(selectedArchive, selectedPec);
                Close();
            }
            else
            {
                CTLog.Instance.Log(selectedPec.Identification, "A upload is already running on the archive.");
                View.ShowError("Download error", "A upload is already running on the archive.");
                CTLog.Instance.Log(selectedPec.Identification, "Upload cancelled.");
                EnableControls();
            }
        }

        public override void ShowDialog()
        {
            View.ShowSaveDialog();
        }

        protected override void InitControls()
        {
            View.Text = BackupString;
            View.ArchiveButtonText = "New";
            View.ExecuteButtonText = BackupString;
            View.IsIpConfigCheckboxVisible = false;
            View.IsStopApplicationsAndRebootCheckBoxVisible = false;
        }

        protected override void HandleArchive(IZipPecTarget archive)
        {
            archive.TargetAccess.CreateDirectory(@"flash");
        }
    }
}
