/*
 * Coordinates three long-running target operations (deleting the application, downloading it and
 * uploading OPC files), each run on its own BackgroundWorker. A public command sets the model's
 * pending flag, adds a status entry sized to the expected step count and starts the worker. The
 * worker reports progress through status entries keyed by the target's identification, and when
 * reboot is checked it stops the application before the main work and reboots afterwards. Errors
 * from starting or running an operation are logged, shown and clear the entry, while download
 * controls and OPC handler choice go to a child presenter.
 */
using System;
using System.ComponentModel;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using FlashUtility.BL.UseCases;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using RENLEZA.Win.UI.Common.MainTabs;
using LansaLin.DA.PeldaTra;

namespace FlashUtility.UI.Presenters
{
    internal class FlashUtilityPresenter : FlashUtilityPresenterBase
    {
        /// <summary>
        /// The child presenter shares the same model, and the workers are wired here so they are
        /// ready before Init attaches a view.
        /// </summary>
        public FlashUtilityPresenter(FlashUtilityModel model, UpdateManager updateManager)
            : base(model)
        {
            if (updateManager == null) throw new ArgumentNullException("updateManager");
            _updateManager = updateManager;
            _downloadGroupBoxAndDownloadButtonPresenter = new DownloadGroupBoxAndDownloadButtonPresenter(model);
            InitBackgroundWorkers();
        }

        private IOnlineCombinedPecTarget CombinedPecTarget
        {
            get { return Model.CombinedPecTarget; }
        }

        /// <summary>
        /// Set from the view in Init; the status-entry helpers dereference it, so no operation may
        /// start before Init.
        /// </summary>
        private IStatusControl StatusControl { get; set; }

        /// <summary>
        /// Each worker gets its own DoWork body and a completion handler that passes an operation
        /// name, which becomes the error dialog title.
        /// </summary>
        private void InitBackgroundWorkers()
        {
            _deleteAppBackgroundWorker.WorkerReportsProgress = true;
            _deleteAppBackgroundWorker.WorkerSupportsCancellation = true;

            _deleteAppBackgroundWorker.DoWork += DeleteAppBackgroundWorkerDeleteDoWork;
            _downloadAppBackgroundWorker.DoWork += DownloadAppBackgroundWorkerDownloadDoWork;
            _uploadOpcFilesBackgroundWorker.DoWork += UploadOpcFilesBackgroundWorkerDoWork;

            _deleteAppBackgroundWorker.RunWorkerCompleted += (sender, e) => WorkCompleted("Delete", e);
            _downloadAppBackgroundWorker.RunWorkerCompleted += (sender, e) => WorkCompleted("Download", e);
            _uploadOpcFilesBackgroundWorker.RunWorkerCompleted += (sender, e) => WorkCompleted("Upload OPC files", e);
        }

        /// <summary>
        /// An exception that escapes DoWork arrives as e.Error and is reported; in every case the
        /// pending flag is cleared afterwards.
        /// </summary>
        private void WorkCompleted(string workType, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                HandleError(e.Error, workType);
            }
            Model.IsOperationPending = false;
        }

        /// <summary>
        /// Shared error path for starting an operation and for the worker bodies: clears the
        /// pending flag, logs, shows the message under a title such as "Delete error" for "Delete",
        /// and removes the target's status entry.
        /// </summary>
        private void HandleError(Exception ex, string operationName)
        {
            Model.IsOperationPending = false;
            var title = string.Format("{0} error", operationName);
            CTLog.Instance.Log(title, ex);
            ExecuteIfViewAvailable(() => View.ShowErrorMessage(ex.Message, title));
            RemoveEntry();
        }

        public override void Init(IFlashUtilityView view)
        {
            base.Init(view);
            StatusControl = view.StatusControl;
            _downloadGroupBoxAndDownloadButtonPresenter.Init(view);
            ApplyModelToView();
        }

        private void ApplyModelToView()
        {
            _downloadGroupBoxAndDownloadButtonPresenter.ApplyModelToView();
            View.IsRebootChecked = Model.IsRebootChecked;
            UpdateEnabled();
        }

        /// <summary>
        /// The enabled state comes from the base CanBeEnabled; when it is true the target's status
        /// entry is removed, and the cursor shows busy whenever the panel is disabled.
        /// </summary>
        protected override void UpdateEnabled()
        {
            bool enabled = CanBeEnabled;

            if (enabled) StatusControl.RemoveEntry(CombinedPecTarget.Identification);

            ExecuteIfViewAvailable(() =>
            {
                View.MainPanelEnabled = enabled;
                View.DeleteButtonEnabled = enabled;
                View.UpdateCursor(!enabled);
            });
        }

        public void UpdateReboot(bool reboot)
        {
            Model.IsRebootChecked = reboot;
        }

        public void BrowseForPath()
        {
            _downloadGroupBoxAndDownloadButtonPresenter.BrowseForPath();
        }

        public void SelectOpcHandler(int handlerIndex)
        {
            Model.SelectedHandlerIndex = handlerIndex;
        }

        public void UpdateOpcDownload(bool download)
        {
            Model.IsDownloadOpcChecked = download;
        }

        private void UpdateEntry(string message)
        {
            StatusControl.UpdateEntry(CombinedPecTarget.Identification, message);
        }

        private void RemoveEntry()
        {
            StatusControl.RemoveEntry(CombinedPecTarget.Identification);
        }

        /// <summary>
        /// Uses the target's identification as the entry key, the same key UpdateEntry and
        /// RemoveEntry use, so all three helpers act on one entry; it starts at step 1 of maxSteps.
        /// </summary>
        private void AddEntry(int maxSteps, string message)
        {
            StatusControl.AddEntry(CombinedPecTarget.Identification, 1, maxSteps, message, CombinedPecTarget.Identification, false);
        }

        /// <summary>
        /// The pending flag and the entry are set before the work starts, so the entry already
        /// exists when the worker calls UpdateEntry.
        /// </summary>
        private void StartOperation(int maxSteps, string entryText, Action specificAction)
        {
            Model.IsOperationPending = true;
            AddEntry(maxSteps, entryText);

            specificAction();
        }

        /// <summary>
        /// Reboot adds 33 steps to the entry's step count: with reboot checked, delete's 3 becomes
        /// 36 and download's 7 becomes 40.
        /// </summary>
        private int GetStepsCountWithOptionalReboot(int maxSteps)
        {
            if (!Model.IsRebootChecked) return maxSteps;

            return maxSteps + 33;
        }

        /// <summary>
        /// Exceptions raised while starting, such as RunWorkerAsync throwing because the worker is
        /// still busy, are caught by HandleOperationErrors under the given operation name.
        /// </summary>
        public void UploadOpcFiles()
        {
            HandleOperationErrors("Upload OPC definitions", () =>
                StartOperation(3, "Upload OPC definitions...", () => _uploadOpcFilesBackgroundWorker.RunWorkerAsync()));
        }

        public void DeleteApp()
        {
            HandleOperationErrors("Delete application", () =>
                StartOperation(GetStepsCountWithOptionalReboot(3), "Delete CIT application...", () => _deleteAppBackgroundWorker.RunWorkerAsync()));
        }

        public void DownloadApp()
        {
            HandleOperationErrors("Download application", () =>
                StartOperation(GetStepsCountWithOptionalReboot(7), "Download CIT application...", () =>
                    {
                        // The handler is passed only when OPC download is checked; a null argument
                        // makes the worker skip OPC data preparation.
                        IOpcDataHandler dataHandler = null;
                        if (Model.IsDownloadOpcChecked)
                        {
                            dataHandler = _downloadGroupBoxAndDownloadButtonPresenter.SelectedHandler;
                        }
                        _downloadAppBackgroundWorker.RunWorkerAsync(dataHandler);
                    }));
        }

        private void RebootAndWait()
        {
            // The underlying target is cast to an FTP target, matching the provider showing this
            // tool only for FTP targets; any other target type throws here and goes through the
            // error path.
            _updateManager.Reboot((IFtpPecTarget) CombinedPecTarget.PecTarget);
        }

        /// <summary>
        /// Catches any exception from the action and hands it to HandleError; inside a worker this
        /// means the failure is handled there and does not reach e.Error.
        /// </summary>
        private void HandleOperationErrors(string operationName, Action operation)
        {
            try
            {
                operation();
            }
            catch (Exception ex)
            {
                HandleError(ex, operationName);
            }
        }

        /// <summary>
        /// Returns without further work when the model reports OPC upload as unavailable; otherwise
        /// calls the device manager to get and copy the OPC server files, then shows success and
        /// removes the entry.
        /// </summary>
        private void UploadOpcFilesBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            HandleOperationErrors("Upload", () =>
                                                 {
                                                     if (!Model.IsUploadOpcFilesAvailable) return;
                                                     Model.CombinedPecTarget.DeviceManager.GetAndCopyOpcServerFiles();
                                                     UpdateEntry("Successfully uploaded OPC files");
                                                     RemoveEntry();
                                                 });
        }

        /// <summary>
        /// Fixed order: preparation, stopping the application if reboot is checked, the main work,
        /// the reboot, then the final message. The reboot flag is read once at the start, so a
        /// change to the checkbox during the run cannot split the sequence. With reboot the final
        /// entry stays; without it the entry is removed right after the message.
        /// </summary>
        private void PotentiallyRebootingOperation(string finalMessage, Action beforeStoppingOperation, Action afterStoppingOperation)
        {
            bool reboot = Model.IsRebootChecked;
            beforeStoppingOperation();

            if (reboot)
            {
                UpdateEntry("Stop application on processor module");
                new StopApplicationOperation(CombinedPecTarget, _updateManager).StopApplication();
            }

            afterStoppingOperation();

            if (reboot)
            {
                RebootAndWait();
            }

            UpdateEntry(finalMessage);

            if (!reboot)
            {
                RemoveEntry();
            }
        }

        private void DeleteAppBackgroundWorkerDeleteDoWork(object sender, DoWorkEventArgs e)
        {
            HandleOperationErrors("Delete", () =>
                                                {
                                                    PotentiallyRebootingOperation("Successfully deleted application",
                                                                                  () => { },
                                                                                  () =>
                                                                                      {
                                                                                          UpdateEntry("Delete application on processor module...");
                                                                                          DeleteApplication(CombinedPecTarget);
                                                                                      });
                                                });
        }

        /// <summary>
        /// Deleting the application consists of running the OPC files delete operation on the
        /// target.
        /// </summary>
        private static void DeleteApplication(IOnlineCombinedPecTarget combinedPecTarget)
        {
            new DeleteOpcFilesOperation(combinedPecTarget).DeleteOpcFiles();
        }

        /// <summary>
        /// Local application data is prepared before any target work, and the OPC handler from the
        /// worker argument runs only when one was passed. After the optional stop, the flash size
        /// check runs before the existing application is deleted, so the check happens while the
        /// old application is still in place.
        /// </summary>
        private void DownloadAppBackgroundWorkerDownloadDoWork(object sender, DoWorkEventArgs e)
        {
            HandleOperationErrors("Download", delegate
                                                 {
                                                     PotentiallyRebootingOperation("Successfully downloaded application",
                                                           () =>
                                                           {
                                                               UpdateEntry("Check local application");
                                                               new LocalDataPreparer().PrepareLocalData();
                                                               var opcDataHandler = (IOpcDataHandler)e.Argument;
                                                               if (opcDataHandler == null) return;
                                                               UpdateEntry("Search, copy and compress OPC data");
                                                               opcDataHandler.HandleOpcData();
                                                           },
                                                           () =>
                                                           {
                                                               UpdateEntry("Check flash size");
                                                               // The same operation object performs the size check
                                                               // and the later download.
                                                               var predownloadOperation = new DownloadOpcFilesOperation(CombinedPecTarget);
                                                               predownloadOperation.PreDownload();
                                                               UpdateEntry("Delete application on processor module");
                                                               DeleteApplication(CombinedPecTarget);
                                                               UpdateEntry("Downloading application");
                                                               predownloadOperation.DownloadApplication();
                                                           });
                                                 });
        }

        #region private fields

        private readonly UpdateManager _updateManager;
        private readonly DownloadGroupBoxAndDownloadButtonPresenter _downloadGroupBoxAndDownloadButtonPresenter;
        /// <summary>
        /// Separate workers give each operation its own completion label; a worker cannot be
        /// started again while it is busy.
        /// </summary>
        private readonly BackgroundWorker _deleteAppBackgroundWorker = new BackgroundWorker();
        private readonly BackgroundWorker _downloadAppBackgroundWorker = new BackgroundWorker();
        private readonly BackgroundWorker _uploadOpcFilesBackgroundWorker = new BackgroundWorker();

        #endregion
    }
}
