/*
 * Shared presenter logic for the installer form: it validates what the user picked in the view,
 * resolves the archive and controller targets, and hands them to a derived class to act on. Init
 * must run first, because it stores the view every other member reads, prepares the history folder
 * and then calls InitControls. Compare and Execute both go through DoSthWhenFormIsValid, which
 * disables the buttons, checks the IP address and archive fields and only then runs the action.
 * Each failure path shows an error and re-enables the controls. Derived classes supply ShowDialog,
 * InitControls, ExecuteInternal and HandleArchive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.AC800PEC.Properties;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace RENLEZA.Win.UI.AC800PEC.Installer.Presenters {
    /// <summary>
    /// Base class for downloader presenters.
    /// </summary>
    internal abstract class InstallerPresenterBase : IInstallerMode {
        #region Fields
        /// <summary>
        /// Set only by Init; until then View returns null and every member that touches the view
        /// fails.
        /// </summary>
        private IInstallerFormView _view;
        /// <summary>
        /// The list of known targets.
        /// </summary>
        protected readonly IReadOnlyPecTargetList PecTargetList;
        /// <summary>
        /// See <see cref="UpdateManager"/>.
        /// </summary>
        protected readonly UpdateManager UpdateManager;
        /// <summary>
        /// Folder for the combo-box history files, computed once per presenter when the field is
        /// initialized.
        /// </summary>
        private readonly string _commonAppPath = FileUtil.GetConfigurationFilePath("InstallerForm");
        #endregion

        #region Properties
        /// <summary>
        /// The view.
        /// </summary>
        protected IInstallerFormView View {
            get { return _view; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pecTargetList">See <see cref="PecTargetList"/>.</param>
        /// <param name="updateManager">See <see cref="UpdateManager"/>.</param>
        protected InstallerPresenterBase(IReadOnlyPecTargetList pecTargetList, UpdateManager updateManager) {
            if(pecTargetList == null) {
                throw new ArgumentNullException("pecTargetList");
            }
            if(updateManager == null) {
                throw new ArgumentNullException("updateManager");
            }
            PecTargetList = pecTargetList;
            UpdateManager = updateManager;
        }
        #endregion

        #region Implementation of IInstallerMode
        /// <summary>
        /// <see cref="IInstallerMode.Init"/>
        /// </summary>
        public void Init(IInstallerFormView view) {
            if(view == null) {
                throw new ArgumentNullException("view");
            }
            _view = view;
            // A failed create is logged and shown but does not stop Init. The second Exists check
            // then leaves the history file paths unset, and InitControls still runs.
            if(!Directory.Exists(_commonAppPath)) {
                try {
                    Directory.CreateDirectory(_commonAppPath);
                } catch(Exception ex) {
                    CTLog.Instance.Log("Initialization error.", ex);
                    View.ShowError("Initialization error", ex.Message);
                }
            }
            if(Directory.Exists(_commonAppPath)) {
                View.FilesHistoryFile = Path.Combine(_commonAppPath, "comboBoxFile_history.xml");
                View.IpAddressesHistoryFile = Path.Combine(_commonAppPath, "comboBoxIp_history.xml");
            }
            InitControls();
        }

        /// <summary>
        /// See <see cref="IInstallerMode.ShowDialog"/>.
        /// </summary>
        public abstract void ShowDialog();

        /// <summary>
        /// See <see cref="IInstallerMode.EnableControls"/>.
        /// </summary>
        public virtual void EnableControls() {
            // The archive button copies whatever state the file selection button already has,
            // while compare, execute and cancel are always switched back on.
            View.ArchiveButtonEnabled = View.FileSelectionButtonEnabled;
            View.IsCompareButtonEnabled = true;
            View.IsCompareButtonEnabled = true;
            View.IsExecuteButtonEnabled = true;
            View.IsCancelButtonEnabled = true;
        }

        /// <summary>
        /// See <see cref="IInstallerMode.Compare"/>.
        /// </summary>
        public void Compare() {
            // Controls stay disabled while the comparison runs, and the finally block re-enables
            // them on every exit from the action, including the early return when a check fails.
            DoSthWhenFormIsValid(delegate {
                IFtpPecTarget selectedPec = null;
                try {
                    IPecTarget[] combinedTargets = GetSelectedTargets();
                    // GetSelectedTargets always returns the archive at index 0 and the controller
                    // at index 1.
                    IZipPecTarget selectedArchive = (IZipPecTarget)combinedTargets[0];
                    selectedPec = (IFtpPecTarget)combinedTargets[1];

                    // check whether the controller and archive is valid
                    if(!CheckPecAvailable(selectedPec) || !CheckZipArchive(selectedArchive)) {
                        return;
                    }
                    TargetComparer comparer = new TargetComparer(UpdateManager);
                    // The compare form is shown modeless, so Compare returns as soon as the table
                    // is filled.
                    IEnumerable<CompareData> compareData = comparer.Compare(selectedArchive, selectedPec);
                    CompareForm compareForm = new CompareForm();
                    compareForm.FillTable(compareData);
                    compareForm.Show();
                } catch(Exception ex) {
                    CTLog.Instance.Log(selectedPec != null ? selectedPec.Identification : string.Empty, ex);
                    View.ShowError("Target access error", ex.Message);
                } finally {
                    EnableControls();
                }
            });
        }

        /// <summary>
        /// See <see cref="IInstallerMode.Execute"/>.
        /// </summary>
        public void Execute() {
            // Unlike Compare, this action re-enables the controls only when an exception escapes.
            // On success the derived ExecuteInternal decides; DownloadPresenterBase, for example,
            // closes the view after a download.
            DoSthWhenFormIsValid(delegate {
                try {
                    IPecTarget[] combinedTargets = GetSelectedTargets();
                    IZipPecTarget selectedZipArchive = (IZipPecTarget)combinedTargets[0];
                    IFtpPecTarget selectedPec = (IFtpPecTarget)combinedTargets[1];
                    ExecuteInternal(selectedPec, selectedZipArchive);
                } catch(Exception ex) {
                    CTLog.Instance.Log(ex);
                    View.ShowError("Target access error", ex.Message);
                    EnableControls();
                }
            });
        }
        #endregion

        #region Implementation
        /// <summary>
        /// See <see cref="Init"/>. Take care, that at this point the history file has already been assigned. 
        /// </summary>
        protected abstract void InitControls();

        /// <summary>
        /// See <see cref="Execute"/>.
        /// </summary>
        protected abstract void ExecuteInternal(IFtpPecTarget selectedPec, IZipPecTarget selectedArchive);

        /// <summary>
        /// Closes the view.
        /// </summary>
        protected void Close() {
            View.Close();
        }

        /// <summary>
        /// Probes the controller by listing its flash folder and retries on failure. Trace: if
        /// attempts one to three fail, noOfRetries rises to 1, 2 and 3. A fourth failure finds
        /// noOfRetries &gt; 2, shows an error and returns false, so at most four listing calls are
        /// made. Any successful listing ends the loop and returns true.
        /// </summary>
        private bool CheckPecAvailable(IPecTarget selectedPec) {
            bool checkAvailablity;
            bool retry;
            int noOfRetries = 0;

            // check the availability of controller
            do {
                try {
                    retry = false;
                    CTLog.Instance.Log("Checking availability of controller: " + selectedPec.Identification);
                    selectedPec.TargetAccess.ListFiles("flash\\");
                    checkAvailablity = true;
                } catch(Exception ex) {
                    if(noOfRetries > 2) {
                        CTLog.Instance.Log(selectedPec.Identification, ex);
                        View.ShowError("IP address error", ex.Message);
                        return false;
                    }
                    noOfRetries++;
                    checkAvailablity = false;
                    retry = true;
                }
            } while(retry && noOfRetries < 4);

            return checkAvailablity;
        }

        private bool CheckZipArchive(IPecTarget selectedArchive) {
            CTLog.Instance.Log("Checking availability of archive: " + selectedArchive.Identification);
            // This is a case-insensitive substring test: a name such as "a.ZIP" passes, and so
            // does any path containing ".zip" elsewhere, for example "x.zip.bak".
            if(selectedArchive.Identification.ToLower().Contains(".zip") == false) {
                CTLog.Instance.Log(selectedArchive.Identification,
                    "Exception\r\n   Exception message: The selected archive is not of type zip.");
                View.ShowError("Archive error", "The selected archive: " + selectedArchive.Identification + " is not of type zip.");
                return false;
            }
            try {
                // Listing the flash folder of an existing archive checks that it can be read. Any
                // exception there is reported as an archive that is not valid.
                if(File.Exists(selectedArchive.Identification)) {
                    selectedArchive.TargetAccess.ListFiles("flash\\");
                } else {
                    CTLog.Instance.Log(selectedArchive.Identification, "The selected archive is not existing.");
                    View.ShowError("Archive error", "The selected archive: " + selectedArchive.Identification + " is not existing.");
                    return false;
                }
            } catch(Exception ex) {
                CTLog.Instance.Log(selectedArchive.Identification, ex);
                View.ShowError("Archive error", "The selected archive: " + selectedArchive.Identification + " is not valid");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns off every action button and both checkboxes. The base EnableControls does not
        /// switch the IP config checkbox back on.
        /// </summary>
        private void DisableControls() {
            View.IsCompareButtonEnabled = false;
            View.IsCancelButtonEnabled = false;
            View.ArchiveButtonEnabled = false;
            View.IsExecuteButtonEnabled = false;
            View.IsIpConfigCheckboxEnabled = false;
            View.IsStopApplicationsAndRebootCheckBoxEnabled = false;
        }

        /// <summary>
        /// Matches the view's file text and IP address text against each known target's
        /// Identification, and if several entries match, the last one wins. A match whose PecTarget
        /// is not of the expected type throws InvalidCastException, which Compare and Execute catch
        /// and report. Anything not found in the list is created on the fly and is not added to the
        /// list.
        /// </summary>
        private IPecTarget[] GetSelectedTargets() {
            IFtpPecTarget selectedPec = null;
            IZipPecTarget selectedArchive = null;
            IPecTarget[] combinedTargets = new IPecTarget[2];
            foreach(ICombinedPecTarget pecTarget in PecTargetList.Values) {
                if(View.SelectedFile == pecTarget.Identification) {
                    selectedArchive = (IZipPecTarget)pecTarget.PecTarget;
                }
                if(View.SelectedIpAddress.ToString() == pecTarget.Identification) {
                    selectedPec = (IFtpPecTarget)pecTarget.PecTarget;
                }
            }
            if(selectedPec == null) {
                selectedPec = AddController();
            }
            if(selectedArchive == null) {
                selectedArchive = AddArchive();
            }
            combinedTargets[0] = selectedArchive;
            combinedTargets[1] = selectedPec;
            return combinedTargets;
        }

        /// <summary>
        /// The new FTP-only target is opened here and returned without being added to
        /// PecTargetList, so a later call with the same address creates another one.
        /// </summary>
        private IFtpPecTarget AddController() {
            string identifier = View.SelectedIpAddress.ToString();
            IFtpPecTarget selectedPec = PecTargetFactory.CreateFtpOnlyPecTarget(identifier);
            selectedPec.Open();
            return selectedPec;
        }

        /// <summary>
        /// Creates the archive for the currently selected file.
        /// </summary>
        protected IZipPecTarget AddArchive() {
            string selectedFile = View.SelectedFile;
            // Returns null for an empty selection. On the Compare and Execute paths this branch is
            // not reached, because CheckArchiveSelected has already rejected an empty file.
            if(string.IsNullOrEmpty(selectedFile)) {
                return null;
            }
            IZipPecTarget archive = PecTargetFactory.CreateZipPecTarget(selectedFile, false);
            // Derived presenters decide what to do with the new archive; DownloadPresenterBase
            // opens it.
            HandleArchive(archive);
            return archive;
        }

        /// <summary>
        /// See <see cref="AddArchive"/>.
        /// </summary>
        protected abstract void HandleArchive(IZipPecTarget archive);

        private void DoSthWhenFormIsValid(Action specificAction) {
            // Controls are disabled before validation. Each failing check re-enables them itself
            // before this method returns without running the action.
            DisableControls();
            if(!CheckIpAddressSyntax() || !CheckArchiveSelected()) {
                return;
            }
            specificAction();
        }

        /// <summary>
        /// Reaching the return means the view's getter accepted the address text. A getter
        /// exception is logged and shown, and the controls are re-enabled.
        /// </summary>
        private bool CheckIpAddressSyntax() {
            try {
                // accessing in order to have validated syntax.
                object nothing = View.SelectedIpAddress;
                return true;
            } catch(Exception ex) {
                CTLog.Instance.Log(ex);
                View.ShowError("IP address error", ex.Message);
                EnableControls();
                return false;
            }
        }

        private bool CheckArchiveSelected() {
            bool result = !string.IsNullOrEmpty(View.SelectedFile);
            if(!result) {
                View.ShowError("No archive selected", "Please select an archive.");
                EnableControls();
            }
            return result;
        }
        #endregion
    }
}
