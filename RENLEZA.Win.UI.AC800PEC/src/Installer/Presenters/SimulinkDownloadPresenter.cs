/*
 * Presenter for the Simulink application download, built on DownloadPresenterBase with plain
 * DownloadArgumentsBase arguments. It takes the form title from resources and hides the IP config
 * checkbox. It refuses a download when the archive's and the controller's release-with-revision
 * values differ, and otherwise passes both targets to UpdateManager.SimulinkDownload.
 */
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using RENLEZA.Win.UI.AC800PEC.Properties;

namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters {
    /// <summary>
    /// Simulink download presenter.
    /// </summary>
    internal class SimulinkDownloadPresenter: DownloadPresenterBase<DownloadArgumentsBase> {
        #region Properties
        /// <summary>
        /// <see cref="DownloadPresenterBase{T}.Name"/>
        /// </summary>
        protected override string Name { get { return Resources.SimulinkAppDownload; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pecTargetList">See <see cref="InstallerPresenterBase.PecTargetList"/>.</param>
        /// <param name="updateManager">See <see cref="InstallerPresenterBase.UpdateManager"/>.</param>
        public SimulinkDownloadPresenter(IReadOnlyPecTargetList pecTargetList, UpdateManager updateManager)
            : base(pecTargetList, updateManager) {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// <see cref="DownloadPresenterBase{T}.InitControls"/>
        /// </summary>
        protected override void InitControls() {
            base.InitControls();
            // Runs after the base has set the captions, so only the visibility of the IP config
            // checkbox changes here.
            View.IsIpConfigCheckboxVisible = false;
        }

        /// <summary>
        /// See <see cref="DownloadPresenterBase{T}.PerformChecks"/>.
        /// </summary>
        /// <param name="args"></param>
        protected override void PerformChecks(DownloadArgumentsBase args) {
            // Archive and controller must report an equal ReleaseWithRevision value. A mismatch
            // logs the error, shows it, and logs the cancellation.
            if(args.SelectedArchive.TargetAccess.ReleaseWithRevision != args.SelectedPec.TargetAccess.ReleaseWithRevision) {
                CTLog.Instance.Log(args.SelectedPec.Identification, Resources.Simulink_application_download_error);
                View.ShowError(Resources.Simulink_application_download_error, Resources.The_release_Revision_must_match);
                CTLog.Instance.Log(args.SelectedPec.Identification, Resources.Simulink_application_download_cancelled_);
                // Controls are re-enabled here because DoSthWhenFormIsValid disabled them and
                // Execute re-enables them only on an exception. Invalidate then stops the run,
                // since the base ExecuteInternal skips PerformDownload and Close when
                // CanBePerformed is false.
                EnableControls();
                args.Invalidate();
            }
        }

        /// <summary>
        /// See <see cref="DownloadPresenterBase{T}.PerformDownload"/>.
        /// </summary>
        /// <param name="args"></param>
        protected override void PerformDownload(DownloadArgumentsBase args) {
            // The stop-and-reboot checkbox value is passed as both the third and the sixth
            // argument, with fixed false and true values between them.
            UpdateManager.SimulinkDownload(new ArgumentsDownload(args.SelectedArchive, args.SelectedPec, args.StopAndReboot,
                false, true, args.StopAndReboot));
        }
        #endregion
    }
}
