/*
 * Coordinates periodic status updates of the targets in a shared list with download, firmware,
 * Simulink, upload and reboot operations that run through OperationRunner, mostly queued via
 * ThreadPoolManager. The shared state is a set of excluded target identifications guarded by a
 * reader-writer lock. Update paths read the set under the read lock and skip listed targets.
 * ExcludingFromUpdateOperation adds its target under the write lock before the wrapped operation
 * and removes it afterwards. StartUpdateTimer begins a 10000 ms polling cycle that calls
 * UpdateInThread for each key, and StopUpdateTimer or Dispose ends it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Log;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using LansaLin.DA.TargetAccessException;
using Timer = System.Threading.Timer;

namespace DRAVEVIO.CT.PecTool.Core
{
    public class UpdateManager
    {
        private readonly OperationRunner _operationRunner;
        private readonly IReadOnlyPecTargetList _pecTargetList;

        /// <summary>
        /// Recursion is allowed because the timer callback holds the read lock while calling
        /// UpdateInThread, which enters it again on the same thread; under the default no-recursion
        /// policy that second EnterReadLock would throw LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim _targetIpsExcludedFromUpdatingLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Read only inside the read lock and changed only by ExcludingFromUpdateOperation under
        /// the write lock.
        /// </summary>
        private readonly HashSet<string> _targetIpsExcludedFromUpdating = new HashSet<string>();

        private Timer _timer;

        public OperationRunner OperationRunner
        {
            get { return _operationRunner; }
        }

        public UpdateManager(IReadOnlyPecTargetList pecTargetList, OperationRunner operationRunner)
        {
            _operationRunner = operationRunner;
            _pecTargetList = pecTargetList;
        }

        public void Dispose()
        {
            StopUpdateTimer();
        }

        public bool UpdateInThread(string key, bool forced)
        {
            // The check and the hand-off both run under the read lock, so the key cannot be added
            // to the set between them; the result is false for an excluded key, otherwise whatever
            // RunCommon reports.
            return LockExcludedFromUpdatingForRead(() =>
            {
                if (_targetIpsExcludedFromUpdating.Contains(key))
                    return false;

                ICombinedPecTarget combinedPecTarget;

                try
                {
                    combinedPecTarget = _pecTargetList[key];
                }
                catch (Exception exc)
                {
                    // Any lookup failure, such as an unknown key, surfaces as
                    // TargetInternalException naming the key, with the original error as the inner
                    // exception.
                    throw new TargetInternalException(@"Unable to get PecTarget object with key " + key, exc);
                }

                // The read lock is entered again inside the queued action, so an
                // ExcludingFromUpdateOperation waiting for the write lock blocks until any update
                // that is running finishes.
                return ThreadPoolManager.RunCommon("Update: " + combinedPecTarget.Identification, () =>
                                                                                                     LockExcludedFromUpdatingForRead(() =>
                                                                                                                                         combinedPecTarget.Update(forced)), false);
            });
        }

        private static T GetService<T>(IFtpPecTarget pecTarget) where T : class, global::RENLEZA.Core.Platform._Model.Devices.Services.IService
        {
            return pecTarget.ServicesProvider.GetService<T>();
        }

        public bool UploadInThread(IZipPecTarget selectedArchive, IFtpPecTarget selectedPec)
        {
            // Upload is not wrapped in ExcludingFromUpdateOperation, so the timer keeps updating
            // this controller while the upload runs, unlike the download paths.
            return ThreadPoolManager.RunWorkerCommon("Upload", () => OperationRunner.RunOperation(GetService<IUploadService>(selectedPec).Upload(selectedArchive)));
        }

        public void Download(ArgumentsDownload args)
        {
            // Runs on the caller's thread; DownloadInThread is the queued variant. The service
            // call only builds the operation, and DownloadCommon runs it.
            DownloadCommon(GetService<IDownloadService>(args.SelectedPec).Download(args.SelectedArchive, args.IpFromArchive, args.NonSecure, args.StopApplication),
                           args.Reboot,
                           args.SelectedPec,
                           args.SelectedArchive);
        }

        public void DownloadInThread(ArgumentsDownload args)
        {
            ThreadPoolManager.RunWorkerCommon("Download", () => Download(args));
        }

        public void DownloadFirmwareInThread(ArgumentsDownload args)
        {
            // Firmware and Simulink downloads differ only in the service method that builds the
            // operation; both share DownloadCommon's exclusion and reboot handling.
            ThreadPoolManager.RunWorkerCommon("Download firmware", () =>
                                                                       DownloadCommon(GetService<IDownloadService>(args.SelectedPec).DownloadFirmware(args.SelectedArchive, args.StopApplication),
                                                                                      args.Reboot,
                                                                                      args.SelectedPec,
                                                                                      args.SelectedArchive));
        }

        public void SimulinkDownload(ArgumentsDownload args)
        {
            ThreadPoolManager.RunWorkerCommon("Simulink application download", () =>
            {
                DownloadCommon(GetService<IDownloadService>(args.SelectedPec).DownloadSimulink(args.SelectedArchive, args.NonSecure, args.StopApplication),
                               args.Reboot,
                               args.SelectedPec,
                               args.SelectedArchive);
            });
        }

        /// <summary>
        /// With reboot true and a download that leaves selectedPec.Exception null, the sequence is
        /// a DownloadStarted event, the excluded download, then a queued reboot that is excluded as
        /// well; with reboot false or a recorded exception it stops after the download.
        /// </summary>
        private void DownloadCommon(IOperation downloadAction, bool reboot, IFtpPecTarget selectedPec, IZipPecTarget selectedArchive)
        {
            if (reboot)
                OperationRunner.RaiseStatusControlEvent(StatusControlEventType.DownloadStarted, selectedArchive, selectedPec, "", 0);

            RunExcludingFromUpdateOperation(downloadAction, selectedPec);

            // A non-null Exception on the target is taken as a failed download and suppresses the
            // reboot.
            if (selectedPec.Exception != null || !reboot)
                return;

            string pecIp = selectedPec.Identification;

            IFtpPecTarget pecTarget;
            // The bare catch covers both a failed list lookup and an entry whose PecTarget is not
            // an IFtpPecTarget; in either case an FTP-only target is created for the same
            // identification and opened before the reboot.
            try
            {
                ICombinedPecTarget combinedPecTarget = _pecTargetList[pecIp];
                pecTarget = (IFtpPecTarget)combinedPecTarget.PecTarget;
            }
            catch
            {
                pecTarget = PecTargetFactory.CreateFtpOnlyPecTarget(pecIp);
                pecTarget.Open();
            }

            RebootInThread(pecTarget);
        }

        public void StartUpdateTimer()
        {
            // The state argument is false, so timer-driven updates are never forced; a due time of
            // 0 starts the first pass at once, and later passes follow every 10000 ms.
            _timer = new Timer(state =>
                                   {
                                       if (Thread.CurrentThread.Name == null) // a pool thread's name can be set once
                                       Thread.CurrentThread.Name = "Update timer thread";

                                       // The keys are copied first so the loop works on a snapshot
                                       // instead of enumerating the live list.
                                       List<string> keysCopy = new List<string>(_pecTargetList.Keys);

                                       LockExcludedFromUpdatingForRead(() =>
                                                                            {
                                                                                foreach (var key in keysCopy)
                                                                                {
                                                                                    // This check is repeated inside UpdateInThread, and
                                                                                    // the result of UpdateInThread is ignored here.
                                                                                    if (!_targetIpsExcludedFromUpdating.Contains(key))
                                                                                    {
                                                                                        UpdateInThread(key, (bool)state);
                                                                                    }
                                                                                }
                                                                            });
                                   },
                               false,
                               0,
                               10000);

            CTLog.Instance.Log("Start update timer with " + 10000 + " ms");
        }

        /// <summary>
        /// This generic form lets UpdateInThread return a value computed under the lock; the Action
        /// overload below wraps its delegate into it with a placeholder true.
        /// </summary>
        private T LockExcludedFromUpdatingForRead<T>(Func<T> specificAction)
        {
            try
            {
                _targetIpsExcludedFromUpdatingLock.EnterReadLock();
                return specificAction();
            }
            finally
            {
                _targetIpsExcludedFromUpdatingLock.ExitReadLock();
            }
        }

        private void LockExcludedFromUpdatingForRead(Action specificAction)
        {
            LockExcludedFromUpdatingForRead(() =>
            {
                specificAction();
                return true;
            });
        }

        /// <summary>
        /// Does nothing if StartUpdateTimer never ran; the field is not cleared, so every further
        /// call disposes the timer and logs again.
        /// </summary>
        public void StopUpdateTimer()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                CTLog.Instance.Log("Stop update timer");
            }
        }

        public bool RebootInThread(IFtpPecTarget pecTarget)
        {
            // Returns whatever RunWorkerCommon reports for queuing; the reboot itself keeps the
            // target excluded from updates while it runs.
            return ThreadPoolManager.RunWorkerCommon("Reboot", () => Reboot(pecTarget));
        }

        public void Reboot(IFtpPecTarget pecTarget)
        {
            // Runs on the caller's thread, with the target excluded from updates while the
            // service's reboot operation executes.
            RunExcludingFromUpdateOperation(GetService<IDownloadService>(pecTarget).Reboot(), pecTarget);
        }

        public void UpdateAndRebootIo(IFtpPecTarget pecTarget, uint link)
        {
            // Runs without exclusion from updating, like UploadInThread.
            ThreadPoolManager.RunWorkerCommon("UpdateAndRebootIo", () => _operationRunner.RunOperation(GetService<IDownloadService>(pecTarget).UpdateAndRebootIo(link)));
        }

        /// <summary>
        /// The method checks whether the controller can be accessed via telnet and whether the archives required files are at the appropriate positions.
        /// If the controller is offline, no telnet shell is available or no required files are found appropriately the user gets informed with 
        /// the corresponding target.
        /// </summary>
        /// <param name="selectedPec">Contains the controller to be updated.</param>
        /// <param name="selectedArchive">Contains the archive which includes the update files. </param>
        /// <param name="errorMsg">Contains all occured errors.</param>
        public bool CheckDownloadPossible(IFtpPecTarget selectedPec, IZipPecTarget selectedArchive, ref string errorMsg)
        {
            // The checks run in order: telnet reachability, archive integrity, filesystem match,
            // service presence, controller type, then a download already running. The first
            // failure appends to errorMsg and returns false, so each call adds at most one
            // message.
            try
            {
                if (!selectedPec.IsTelnetAvailable())
                {
                    errorMsg += "PEC with IP: " + selectedPec.Identification + " is not available.\n";
                    return false;
                }

                if (!selectedArchive.CheckIntegrity())
                {
                    CTLog.Instance.Log(selectedArchive.Identification, "vxWorks[R].out and/or vxWorks_recovery[R].out are not at the appropriate storage position.\n");
                    errorMsg += "vxWorks[R].out and/or vxWorks_recovery[R].out are not at the appropriate storage position in archive: " + selectedArchive.Identification + ".\n";
                    return false;
                }

                FileSystemsComparer comp = new FileSystemsComparer();
                var res = comp.Compare(selectedArchive, selectedPec);
                if (!res.EqualArchive)
                {
                    string msg = string.Format("Archive's ({0}) and controller's ({1}) filesystems are different", selectedArchive.TargetAccess.GetFilesystem(),
                                               selectedPec.TargetAccess.GetFilesystem());
                    {
                        CTLog.Instance.Log(msg);

                        errorMsg += msg;
                    }
                    return false;
                }

                IDownloadService downloadService = selectedPec.ServicesProvider.GetService<IDownloadService>();

                // A missing service becomes an ArgumentException, which the catch below turns into
                // a message box and a false result.
                if (downloadService == null)
                    throw new ArgumentException("Download service not available");

                if (!downloadService.CheckControllerTypes(selectedArchive))
                {
                    var msg = "Controller type of selected Archive: " + selectedArchive.Identification + " does not match selected controller: " + selectedPec.Identification + ".\n";
                    CTLog.Instance.Log(msg);
                    errorMsg += msg;
                    return false;
                }

                // Check if device is already under downloading. The user can force the download even if it should not be possible
                // due to the fact that the mechnism is not released after downloading because of a telnet connection loss.
                if (downloadService.IsDownloadInProgress())
                {
                    CTLog.Instance.Log(selectedPec.Identification, "A download is already running on the target.\nIt might be possible that the previous download crashed.");
                    // This opens a modal WinForms dialog in the middle of the check; on Yes,
                    // AbortDownloadInProgress runs before the download itself has started.
                    DialogResult result = MessageBox.Show("A download is already running on the target: " + selectedPec.Identification + "\nIt might be possible that the previous download crashed. Download anyway?", "Download error", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                    // Download anyway, remove tag in download mechanism.
                    if (result == DialogResult.Yes)
                    {
                        CTLog.Instance.Log(selectedPec.Identification, "Download anyway.");
                        downloadService.AbortDownloadInProgress();
                        return true;
                    }
                    // Download cancelled.
                    CTLog.Instance.Log(selectedPec.Identification, "Download cancelled.");
                    errorMsg += "Download to : " + selectedPec.Identification + " cancelled as other download is already running.\n";
                    return false;
                }

                return true;
            }
            catch (Exception exc)
            {
                // Any exception from the checks is logged and shown in a dialog rather than
                // rethrown, and errorMsg is left unchanged.
                CTLog.Instance.Log(selectedPec.Identification, exc);
                MessageBox.Show(exc.Message, "Target access error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        private void RunExcludingFromUpdateOperation(IOperation operation, IPecTarget pecTarget)
        {
            // The exclusion is keyed by pecTarget.Identification, which has to equal the list key
            // for the timer and UpdateInThread to skip the target.
            _operationRunner.RunOperation(
                                          new ExcludingFromUpdateOperation(
                                                                           operation,
                                                                           pecTarget.Identification,
                                                                           _targetIpsExcludedFromUpdatingLock,
                                                                           _targetIpsExcludedFromUpdating));
        }

        public void PauseUpdatingDuring(Action action, IPecTarget pecTarget)
        {
            // Runs the action on the caller's thread through the runner while updates of the
            // target are paused.
            RunExcludingFromUpdateOperation(new ActionOperation(action), pecTarget);
        }

        /// <summary>
        /// Adapts a plain delegate to IOperation for PauseUpdatingDuring.
        /// </summary>
        private class ActionOperation : IOperation
        {
            private readonly Action _action;

            public event EventHandler<StatusControlEventArgs> StatusControlEvent;

            public ActionOperation(Action action)
            {
                if (action == null)
                    throw new ArgumentNullException("action");

                _action = action;
            }

            public void Execute()
            {
                _action();
            }
        }

        /// <summary>
        /// Keeps the target's identification in the shared excluded set for the duration of the
        /// wrapped operation.
        /// </summary>
        private class ExcludingFromUpdateOperation : IOperation
        {
            private readonly IOperation _realOperation;
            private readonly string _targetIpAddress;
            private readonly ReaderWriterLockSlim _excludedTargetsLock;
            private readonly ISet<string> _excludedTargets;

            public event EventHandler<StatusControlEventArgs> StatusControlEvent
            {
                // Subscriptions are forwarded, so a handler attached to this wrapper receives the
                // wrapped operation's status events directly.
                add { _realOperation.StatusControlEvent += value; }
                remove { _realOperation.StatusControlEvent -= value; }
            }

            public ExcludingFromUpdateOperation(IOperation realOperation,
                                                string targetIpAddress,
                                                ReaderWriterLockSlim excludedTargetsLock,
                                                ISet<string> excludedTargets)
            {
                if (realOperation == null)
                    throw new ArgumentNullException("realOperation");
                if (excludedTargetsLock == null)
                    throw new ArgumentNullException("excludedTargetsLock");
                if (excludedTargets == null)
                    throw new ArgumentNullException("excludedTargets");

                _realOperation = realOperation;
                _targetIpAddress = targetIpAddress;
                _excludedTargetsLock = excludedTargetsLock;
                _excludedTargets = excludedTargets;
            }

            public void Execute()
            {
                try
                {
                    // Taking the write lock waits for every read lock, including updates in
                    // UpdateInThread's queued action, so the operation starts only after those
                    // updates end, and later UpdateInThread calls for this target return false
                    // until removal.
                    ModifyTargets(() => _excludedTargets.Add(_targetIpAddress));
                    _realOperation.Execute();
                }
                finally
                {
                    // Removal in finally runs even when the operation throws, so a failed download
                    // does not leave the target excluded permanently.
                    ModifyTargets(() => _excludedTargets.Remove(_targetIpAddress));
                }
            }

            /// <summary>
            /// Both Add and Remove go through here, so every change to the shared set takes the
            /// exclusive lock.
            /// </summary>
            private void ModifyTargets(Action specificAction)
            {
                try
                {
                    _excludedTargetsLock.EnterWriteLock();
                    specificAction();
                }
                finally
                {
                    _excludedTargetsLock.ExitWriteLock();
                }
            }
        }
    }
}
