/*
 * Opens the installer dialog and related forms modally over an owner window. InstallerFormService
 * holds the owner, the target list and the update manager, and creates the four presenter kinds.
 * ShowInstallerForm builds the form, lets a caller-supplied preparer adjust its controls, then
 * shows it and disposes it. Customizable services lock one combo box to a given target and fill
 * the other with candidates. Fixed services lock both combo boxes to the values passed in. The
 * remaining services show the reboot and system download forms, or run archive backups on a thread
 * pool thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.Installer;
using RENLEZA.Win.UI.AC800PEC.Installer.Presenters;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.SystemDownload;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using TargetType = PECConfigurator.BL.Core.TargetType;

namespace RENLEZA.Win.UI.AC800PEC.Navigation
{
    /// <summary>
    /// Base for the installer services: it checks the shared dependencies and gives subclasses a
    /// presenter factory plus the routine that shows the form.
    /// </summary>
    internal abstract class InstallerFormService
    {
        #region DataMembers

        private readonly IWin32Window _owner;
        private readonly IReadOnlyPecTargetList _pecTargetList;
        private readonly UpdateManager _updateManager;

        #endregion

        #region Properties

        protected IReadOnlyPecTargetList PecTargetList
        {
            get
            {
                return _pecTargetList;
            }
        }

        #endregion

        protected InstallerFormService(IWin32Window owner,
            IReadOnlyPecTargetList pecTargetList,
            UpdateManager updateManager)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            if (pecTargetList == null)
            {
                throw new ArgumentNullException("pecTargetList");
            }

            if (updateManager == null)
            {
                throw new ArgumentNullException("updateManager");
            }

            _owner = owner;
            _pecTargetList = pecTargetList;
            _updateManager = updateManager;
        }

        /// <summary>
        /// The preparer runs before ShowDialog, so its changes to the combo boxes and buttons are
        /// in place when the dialog opens. The form is disposed once the dialog closes.
        /// </summary>
        protected void ShowInstallerForm(IInstallerMode presenter, Action<InstallerForm> formPreparer)
        {
            using (var form = new InstallerForm(presenter))
            {
                formPreparer(form);

                form.ShowDialog(_owner);
            }
        }

        /// <summary>
        /// Each factory call builds a new presenter over the same target list and update manager.
        /// This holds for the three factories that follow as well.
        /// </summary>
        protected IInstallerMode CreateDownloadFirmwareInstallerFormPresenter()
        {
            return new DownloadFirmwarePresenter(_pecTargetList, _updateManager);
        }

        protected IInstallerMode CreateDownloadInstallerFormPresenter()
        {
            return new DownloadPresenter(_pecTargetList, _updateManager);
        }

        protected IInstallerMode CreateSimulinkDownloadInstallerFormPresenter()
        {
            return new SimulinkDownloadPresenter(_pecTargetList, _updateManager);
        }

        protected IInstallerMode CreateUploadInstallerFormPresenter()
        {
            return new UploadPresenter(_pecTargetList, _updateManager);
        }
    }

    #region Customizable services

    /// <summary>
    /// Ties the installer form to one target. SetInstallerForm in a subclass decides which combo
    /// box is locked to that target and which lists the alternatives.
    /// </summary>
    internal abstract class CustomizableInstallerFormService : InstallerFormService
    {
        #region Properties

        protected ICombinedPecTarget PecTarget
        {
            get
            {
                return _pecTarget;
            }
        }

        #endregion

        #region DataMembers

        private readonly ICombinedPecTarget _pecTarget;

        #endregion

        protected CustomizableInstallerFormService(ICombinedPecTarget pecTarget,
            IWin32Window owner,
            IReadOnlyPecTargetList pecTargetList,
            UpdateManager updateManager)
            : base(owner, pecTargetList, updateManager)
        {
            if (pecTarget == null)
            {
                throw new ArgumentNullException("pecTarget");
            }

            _pecTarget = pecTarget;
        }

        /// <summary>
        /// The four Show methods differ only in the presenter they pass. Each one shows the form
        /// prepared by the subclass's SetInstallerForm.
        /// </summary>
        public void ShowDownloadForm()
        {
            ShowCustomizedForm(CreateDownloadInstallerFormPresenter());
        }

        public void ShowDownloadFirmwareForm()
        {
            ShowCustomizedForm(CreateDownloadFirmwareInstallerFormPresenter());
        }

        public void ShowSimulinkDownloadForm()
        {
            ShowCustomizedForm(CreateSimulinkDownloadInstallerFormPresenter());
        }

        public void ShowUploadForm()
        {
            ShowCustomizedForm(CreateUploadInstallerFormPresenter());
        }

        private void ShowCustomizedForm(IInstallerMode mode)
        {
            ShowInstallerForm(mode, SetInstallerForm);
        }

        protected abstract void SetInstallerForm(InstallerForm installerForm);

        /// <summary>
        /// Adds the Identification of each target in enumeration order. It then selects index 0
        /// whenever the combo box holds any item, including items that were there before the call.
        /// An empty box with no targets is left with no selection.
        /// </summary>
        protected void FillComboBox(HistoryComboBox comboBox, IEnumerable<ICombinedPecTarget> targets)
        {
            var targetList = targets.Select(target => target.Identification);

            foreach (var archive in targetList)
            {
                comboBox.Add(archive);
            }

            if (comboBox.Items.Count == 0)
            {
                return;
            }

            comboBox.SelectedIndex = 0;
        }
    }

    internal class ArchiveInstallerFormService : CustomizableInstallerFormService
    {
        public ArchiveInstallerFormService(ICombinedPecTarget pecTarget,
            IWin32Window owner,
            IReadOnlyPecTargetList pecTargetList,
            UpdateManager updateManager)
            : base(pecTarget, owner, pecTargetList, updateManager)
        {
        }

        /// <summary>
        /// For an archive target, the file combo box shows just this archive and is disabled, and
        /// choosing a new archive is switched off. Only the controller combo box is left for the
        /// user, filled with the online controllers.
        /// </summary>
        protected override void SetInstallerForm(InstallerForm installerForm)
        {
            installerForm.comboBoxFile.Enabled = false;

            installerForm.comboBoxFile.Add(PecTarget.Identification);

            installerForm.comboBoxFile.Text = PecTarget.Identification;

            installerForm.buttonNewSelArchive.Enabled = false;

            FillComboBox(installerForm.comboBoxIp, PecTargetList.OnlineControllers());
        }
    }

    internal class ControllerInstallerFormService : CustomizableInstallerFormService
    {
        public ControllerInstallerFormService(ICombinedPecTarget pecTarget,
            IWin32Window owner,
            IReadOnlyPecTargetList pecTargetList,
            UpdateManager updateManager)
            : base(pecTarget, owner, pecTargetList, updateManager)
        {
        }

        /// <summary>
        /// For a controller target, the IP combo box is locked to this controller and the file
        /// combo box lists the archives. buttonNewSelArchive is not touched here.
        /// </summary>
        protected override void SetInstallerForm(InstallerForm installerForm)
        {
            installerForm.comboBoxIp.Enabled = false;

            installerForm.comboBoxIp.Add(PecTarget.Identification);

            installerForm.comboBoxIp.Text = PecTarget.Identification;

            FillComboBox(installerForm.comboBoxFile, PecTargetList.Archives());
        }
    }

    #endregion

    #region Fixed installer services

    /// <summary>
    /// Shows the installer form with both the archive and the controller fixed by the caller. The
    /// subclass chooses the presenter.
    /// </summary>
    internal abstract class FixedInstallerFormService : InstallerFormService
    {
        protected FixedInstallerFormService(IWin32Window owner,
            IReadOnlyPecTargetList pecTargetList,
            UpdateManager updateManager)
            : base(owner, pecTargetList, updateManager)
        {
        }

        /// <summary>
        /// The archive path and controller address are each added as the only new item of their
        /// combo box and set as its text. Both boxes and the new-archive button are then disabled,
        /// so the user can only run the chosen presenter.
        /// </summary>
        public void Execute(string controllerIpAddress, string archivePath)
        {
            ShowInstallerForm(CreatePresenter(), delegate(InstallerForm installerForm)
            {
                installerForm.comboBoxFile.Add(archivePath);

                installerForm.comboBoxIp.Add(controllerIpAddress);

                installerForm.comboBoxFile.Text = archivePath;

                installerForm.comboBoxIp.Text = controllerIpAddress;

                installerForm.comboBoxFile.Enabled = false;

                installerForm.comboBoxIp.Enabled = false;

                installerForm.buttonNewSelArchive.Enabled = false;
            });
        }

        protected abstract IInstallerMode CreatePresenter();
    }

    internal class DownloadArchiveToControllerInstallerFormService : FixedInstallerFormService
    {
        public DownloadArchiveToControllerInstallerFormService(IWin32Window owner,
            IReadOnlyPecTargetList pecTargetList,
            UpdateManager updateManager)
            : base(owner, pecTargetList, updateManager)
        {
        }

        /// <summary>
        /// Downloads an archive to a controller using the standard download presenter.
        /// </summary>
        protected override IInstallerMode CreatePresenter()
        {
            return CreateDownloadInstallerFormPresenter();
        }
    }

    internal class UploadControllerToArchiveInstallerFormService : FixedInstallerFormService
    {
        public UploadControllerToArchiveInstallerFormService(IWin32Window owner,
            IReadOnlyPecTargetList pecTargetList,
            UpdateManager updateManager)
            : base(owner, pecTargetList, updateManager)
        {
        }

        /// <summary>
        /// Uploads a controller into an archive using the upload presenter.
        /// </summary>
        protected override IInstallerMode CreatePresenter()
        {
            return CreateUploadInstallerFormPresenter();
        }
    }

    #endregion

    #region Other services

    internal class RebootFormService
    {
        private readonly IWin32Window _owner;
        private readonly SystemDownloadManager _systemDownloadManager;

        public RebootFormService(SystemDownloadManager systemDownloadManager, IWin32Window owner)
        {
            if (systemDownloadManager == null)
            {
                throw new ArgumentNullException("systemDownloadManager");
            }

            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            _systemDownloadManager = systemDownloadManager;
            _owner = owner;
        }

        /// <summary>
        /// The reboot form gets the download manager and the targets as given. It is shown modally
        /// and disposed when it closes.
        /// </summary>
        public void ShowRebootForm(IEnumerable<IFtpPecTarget> targets)
        {
            using (var rebootForm = new SystemRebootForm(_systemDownloadManager, targets))
            {
                rebootForm.ShowDialog(_owner);
            }
        }
    }

    /// <summary>
    /// Holds a combined target together with a target type and a major release number as settable
    /// properties.
    /// </summary>
    internal class SelectionParams
    {
        public ICombinedPecTarget CombinedPecTarget { get; set; }

        public TargetType Type { get; set; }

        public int MajorRelease { get; set; }
    }

    /// <summary>
    /// A service that backs up archives from their related controllers in the background.
    /// </summary>
    internal class SystemBackupService
    {
        #region DataMembers

        private readonly IPecTargetList _pecTargetList;
        private readonly UpdateManager _updateManager;

        #endregion

        public SystemBackupService(UpdateManager updateManager, IPecTargetList pecTargetList)
        {
            if (updateManager == null)
            {
                throw new ArgumentNullException("updateManager");
            }

            if (pecTargetList == null)
            {
                throw new ArgumentNullException("pecTargetList");
            }

            _updateManager = updateManager;
            _pecTargetList = pecTargetList;
        }

        /// <summary>
        /// Queues the work on the thread pool and returns at once. The archives sequence is
        /// enumerated later, on the worker thread. For each archive, related controllers are tried
        /// in order until one upload succeeds.
        /// </summary>
        public void BackupArchives(IEnumerable<IArchiveCombinedPecTarget> archives)
        {
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                var atLeastOnce = false;

                foreach (var archive in archives)
                {
                    // An archive whose target is not Idle is skipped, and none of its controllers
                    // is tried.
                    if (archive.PecTarget.State != PECConfigurator.BL.Core.Target.State.Idle)
                    {
                        continue;
                    }

                    foreach (var controller in archive.RelatedPecs.Values)
                    {
                        try
                        {
                            // A controller whose target is not an IFtpPecTarget fails this cast.
                            // The outer catch logs it and the loop moves on to the next
                            // controller.
                            var foundController = (IFtpPecTarget)controller.PecTarget;

                            try
                            {
                                // Only TargetNotAvailableException falls back to a new FTP-only
                                // target, which is opened here. Any other exception from Open
                                // reaches the outer catch.
                                foundController.Open();
                            }
                            catch (LansaLin.DA.TargetAccessException.TargetNotAvailableException)
                            {
                                var pecTarget = PECConfigurator.BL.Core.Target.PecTargetFactory.PecTargetFactory.CreateFtpOnlyPecTarget(controller.Identification);
                                pecTarget.Open();
                                foundController = (IFtpPecTarget)pecTarget;
                            }

                            // Even after a successful Open above, an entry registered in the list
                            // under the same identification replaces foundController before the
                            // upload.
                            if (_pecTargetList.Keys.Contains(controller.Identification))
                            {
                                foundController = (IFtpPecTarget)_pecTargetList.Find(controller.Identification)
                                                                               .PecTarget;
                            }

                            // A false result is logged and the next related controller is tried.
                            // Success marks the backup and stops trying controllers for this
                            // archive.
                            if (!_updateManager.UploadInThread((IZipPecTarget)archive.PecTarget, foundController))
                            {
                                RENLEZA.Core.Log.CTLog.Instance.Log("Upload of controller: " + controller.Identification + " failed.");
                            }
                            else
                            {
                                atLeastOnce = true;
                                // The break leaves only the controller loop; the next archive is
                                // still processed.
                                break; // iterated archive
                            }
                        }
                        catch (Exception ex)
                        {
                            RENLEZA.Core.Log.CTLog.Instance.Log("Upload of controller: " + controller.Identification + " failed: " + ex.Message);
                        }
                    }
                }

                // The error is logged and shown only when no upload succeeded at all, which also
                // covers an empty archive sequence.
                if (atLeastOnce) return;

                RENLEZA.Core.Log.CTLog.Instance.Log("No controller or archive for system backup available.");
                MessageBox.Show("No controller or archive for system backup available.",
                    "System backup error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            });
        }
    }

    internal class SystemDownloadFormService
    {
        #region DataMembers

        private readonly IWin32Window _owner;
        private readonly SystemDownloadManager _systemDownloadManager;
        private readonly UpdateManager _updateManager;

        #endregion

        public SystemDownloadFormService(SystemDownloadManager systemDownloadManager,
            UpdateManager updateManager,
            IWin32Window owner)
        {
            if (systemDownloadManager == null)
            {
                throw new ArgumentNullException("systemDownloadManager");
            }

            if (updateManager == null)
            {
                throw new ArgumentNullException("updateManager");
            }

            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            _systemDownloadManager = systemDownloadManager;
            _updateManager = updateManager;
            _owner = owner;
        }

        /// <summary>
        /// A new TargetComparer built from the update manager is created for each call and handed
        /// to the form together with the download list.
        /// </summary>
        public void ShowSystemDownloadForm(IEnumerable<IArchiveCombinedPecTarget> downloadList)
        {
            using (var systemDownloadForm = new SystemDownloadForm(_systemDownloadManager,
                new TargetComparer(_updateManager),
                downloadList))
            {
                systemDownloadForm.ShowDialog(_owner);
            }
        }
    }
    #endregion
}
