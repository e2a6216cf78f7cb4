using System;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters {
    /// <summary>
    /// Base class for downloads offered by the download form. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal abstract class DownloadPresenterBase<T> : InstallerPresenterBase where T : DownloadArgumentsBase, new() {
        #region Properties
        /// <summary>
        /// The name as it will be displayed on Form.
        /// </summary>
        protected abstract string Name { get; }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pecTargetList">See <see cref="InstallerPresenterBase.PecTargetList"/>.</param>
        /// <param name="updateManager">See <see cref="InstallerPresenterBase.UpdateManager"/>.</param>
        protected DownloadPresenterBase(IReadOnlyPecTargetList pecTargetList, UpdateManager updateManager)
            : base(pecTargetList, updateManager) {
        }
        #endregion

        #region Overrides
        /// <summary>
        /// <see cref="InstallerPresenterBase.InitControls"/>
        /// </summary>
        protected override void InitControls() {
            View.Text = Name;
            View.ArchiveButtonText = "Select Archive";
            View.ExecuteButtonText = Name;
            View.SomeLabelText = "Use File:";
        }

        /// <summary>
        /// <see cref="InstallerPresenterBase.ShowDialog"/>
        /// </summary>
        public override void ShowDialog() {
            View.ShowOpenDialog();
        }

        protected override void HandleArchive(IZipPecTarget archive) {
            archive.Open();
        }

        /// <summary>
        /// <see cref="InstallerPresenterBase.EnableControls"/>
        /// </summary>
        public override void EnableControls() {
            View.IsStopApplicationsAndRebootCheckBoxEnabled = true;
            base.EnableControls();
        }

        /// <summary>
        /// <see cref="InstallerPresenterBase.ExecuteInternal"/>
        /// </summary>
        protected override void ExecuteInternal(IFtpPecTarget selectedPec, IZipPecTarget selectedArchive) {
            T argument = new T {SelectedPec = selectedPec, SelectedArchive = selectedArchive,
                StopAndReboot = View.IsStopApplicationsAndRebootCheckBoxChecked};
            string reason = null;
            if(!UpdateManager.CheckDownloadPossible(selectedPec, selectedArchive, ref reason) &&
                   reason != null) {
                throw new Exception(reason + "\nNo download can be performed.");
            }
            PerformChecks(argument);
            if(argument.CanBePerformed == false) {
                return;
            }
            PerformDownload(argument);
            Close();
        }

        /// <summary>
        /// Perfoms some checks that can not be performed by the update manager. Should be overwritten by derived classes.
        /// </summary>
        /// <param name="args"></param>
        protected abstract void PerformChecks(T args);

        /// <summary>
        /// Should be overwritten by derived classes. Starts the download without any pre-tests.
        /// </summary>
        /// <param name="args"></param>
        protected abstract void PerformDownload(T args);
        #endregion
    }
}
