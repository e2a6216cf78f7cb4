/*
 * Downloads archives to controllers and then reboots controllers. SystemDownload starts one worker
 * per IP/archive pair and records each started pair in the active list. Workers remove their pair,
 * set the archive back to Idle, and the last one to finish reports failure and clears
 * SystemDownloadActive. SystemReboot asks the reporting provider for data; the response fills the
 * reboot list with each controller's role. Service link slaves (role "0") reboot first and the
 * rest follow. Reboot workers remove their own entries under a lock, and the last one reports.
 */
namespace DRAVEVIO.CT.PecTool.Core.SystemDownload
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using DRAVEVIO.CT.PecTool.Core.Target;
    using DRAVEVIO.CT.Plugins.DeviceReportingXml;

    using global::RENLEZA.Core.Log;
    using global::RENLEZA.Framework.Plugins.Devices;

    using PECConfigurator.BL.Core;
    using PECConfigurator.BL.Core.Target;
    using PECConfigurator.BL.Core.Target.PecTargetFactory;
    using PECConfigurator.BL.Core.Target.PecTargetReally;
    using PECConfigurator.BL.Core.Target.Services;

    using LansaLin.DA.TargetAccessException;

    public class SystemDownloadManager
    {
        private readonly DeviceReportingProvider _deviceReportingProvider;

        private readonly UpdateManager _updateManager;

        private readonly IReadOnlyPecTargetList _pecTargetList;

        /// <summary>
        /// Maps controller IP to archive id. A pair is added after its download worker is started
        /// and removed by HandleDownloadUpdate.
        /// </summary>
        private readonly SortedList<string, string> _activeDownloadsArchivesByIpAddresses;

        /// <summary>
        /// Maps controller IP to device role text, or "-1" when the role is unknown. It is guarded
        /// by locking the list itself.
        /// </summary>
        private readonly SortedList<string, string> _rebootList;

        /// <summary>
        /// Any failing download worker sets this flag. It is reported and reset when the last
        /// download finishes, and also reset at the start of SystemDownload.
        /// </summary>
        private bool _systemDownloadFailed;

        /// <summary>
        /// Any failing reboot worker sets this flag. It is reset only by SystemReboot.
        /// </summary>
        private bool _systemRebootFailed;

        /// <summary>
        /// True from the start of SystemDownload until the last HandleDownloadUpdate, or cleared at
        /// once when no download was registered.
        /// </summary>
        public bool SystemDownloadActive { get; private set; }

        public SystemDownloadManager(IReadOnlyPecTargetList pecTargetList, UpdateManager updateManager, Lazy<IDeviceRegistry> lazyDeviceRegistry)
        {
            if (pecTargetList == null)
            {
                throw new ArgumentNullException("pecTargetList");
            }

            if (updateManager == null)
            {
                throw new ArgumentNullException("updateManager");
            }

            if (lazyDeviceRegistry == null)
            {
                throw new ArgumentNullException("lazyDeviceRegistry");
            }

            _pecTargetList = pecTargetList;
            _updateManager = updateManager;
            _activeDownloadsArchivesByIpAddresses = new SortedList<string, string>();
            _rebootList = new SortedList<string, string>();

            _deviceReportingProvider = new DeviceReportingProvider();
            _deviceReportingProvider.Init(lazyDeviceRegistry);
            // This subscription lasts until Dispose, so every CompleteDataReceived from this
            // provider fills the reboot list and starts a reboot pass.
            _deviceReportingProvider.CompleteDataReceived += DeviceReportingProviderOnCompleteDataReceived;
        }

        private void DeviceReportingProviderOnCompleteDataReceived(object sender, CompleteDataReceivedEventArgs e)
        {
            var xmldoc = CompleteDataXmlExtensions.ToXmlDocument(e.Entries);

            // Each controller element contributes its ip attribute and the text of its first
            // DeviceRole descendant.
            var controllerNodeList = xmldoc.SelectNodes("//controller");

            foreach (System.Xml.XmlNode controller in controllerNodeList)
            {
                var ipAddress = controller.Attributes.GetNamedItem("ip").Value;
                var controllerRole = "-1";
                var roleElement = controller.SelectSingleNode(".//DeviceRole");
                if (roleElement != null)
                {
                    // Without a DeviceRole, the role stays "-1", and IsServiceLinkSlave treats
                    // that as a remaining controller.
                    controllerRole = roleElement.InnerText;
                }

                // SortedList.Add throws ArgumentException if the same IP appears twice in one
                // response.
                _rebootList.Add(ipAddress, controllerRole);
            }

            StartSystemReboot();
        }

        public void Dispose()
        {
            _deviceReportingProvider.CompleteDataReceived -= DeviceReportingProviderOnCompleteDataReceived;
        }

        /// <summary>
        /// Returns the pair whose download could not be started. The loop stops at that first
        /// failure, so the map holds at most one entry and any later pairs are never attempted.
        /// Lookup failures surface as TargetInternalException.
        /// </summary>
        public IDictionary<string, string> SystemDownload(IDictionary<string, string> downloadsArchivesByIpAddresses, bool stopApplication)
        {
            var failedDownloadsByIpAddress = new SortedList<string, string>();
            
            _systemDownloadFailed = false;

            SystemDownloadActive = true;

            foreach (KeyValuePair<string, string> pecDownload in downloadsArchivesByIpAddresses)
            {
                string archiveId = pecDownload.Value;

                IZipPecTarget selectedArchive = PecTargetFactory.CreateZipPecTarget(archiveId, false);
                selectedArchive.Open();

                IArchiveCombinedPecTarget archiveCombPecTarget;
                try
                {
                    // The archive id must be a key in the target list whose entry is an
                    // IArchiveCombinedPecTarget; a missing key or the wrong type is wrapped.
                    archiveCombPecTarget = (IArchiveCombinedPecTarget)_pecTargetList[archiveId];
                }
                catch (Exception ex)
                {
                    throw new TargetInternalException("Unable to get PecTarget object with key " + archiveId, ex);
                }

                string pecId = pecDownload.Key;
                IFtpPecTarget selectedPec;

                //Use the scanned PEC if it is online, else use the Pec target stored in the archive

                if (_pecTargetList.Keys.Contains(pecId) && _pecTargetList.Find(pecId).PecTarget.OnlineStatus == OnlineStatus.Online)
                {
                    selectedPec = (IFtpPecTarget)_pecTargetList.Find(pecId).PecTarget;
                }
                else
                {
                    try
                    {
                        // The controller id must be among the archive's related PECs, otherwise
                        // the lookup failure is wrapped.
                        selectedPec = (IFtpPecTarget)archiveCombPecTarget.RelatedPecs[pecId].PecTarget;
                    }
                    catch (Exception ex)
                    {
                        throw new TargetInternalException("Unable to get PecTarget object with key " + pecId, ex);
                    }
                }

                // A false result from DownloadInThread is logged and ends the loop.
                if (!DownloadInThread(selectedArchive, selectedPec, stopApplication))
                {
                    CTLog.Instance.Log("Download of archive: " + archiveId + " to controller: " + pecId + " failed.");
                    failedDownloadsByIpAddress.Add(pecId, archiveId);
                    break;
                }

                // The archive stays in Reading until HandleDownloadUpdate sees no active download
                // left for it.
                archiveCombPecTarget.PecTarget.State = State.Reading; // the archive is read into its controllers
                _updateManager.UpdateInThread(archiveCombPecTarget.Identification, false);
                // Registering the pair lets HandleDownloadUpdate detect both when this archive has
                // no download left and when all downloads are done.
                _activeDownloadsArchivesByIpAddresses.Add(pecId, archiveId);
            }

            if (_activeDownloadsArchivesByIpAddresses.Count == 0)  // No download was started (or all have ended), so no HandleDownloadUpdate is left to reset it
            {
                SystemDownloadActive = false;
            }

            return failedDownloadsByIpAddress;
        }

        private bool DownloadInThread(IZipPecTarget selectedArchive, IFtpPecTarget selectedPec, bool stopApplication)
        {
            // The worker body runs inside HandlePendingOperation, and the result of
            // RunWorkerCommon is passed back to SystemDownload.
            return ThreadPoolManager.RunWorkerCommon("System download", () =>
            {
                HandlePendingOperation(() =>
                {
                    try
                    {
                        selectedPec.ServicesProvider.GetService<IDownloadService>();

                        _updateManager.Download(new ArgumentsDownload(selectedArchive, selectedPec, false, false, true, stopApplication));

                        // If no download is registered, the worker returns without setting the
                        // reboot flag or updating state.
                        if (_activeDownloadsArchivesByIpAddresses.Count == 0)
                        {
                            return;
                        }

                        // Marks this controller as needing a reboot in every archive that relates
                        // to it.
                        SetRebootFlag(selectedPec.Identification, true);

                        HandleDownloadUpdate(selectedPec.Identification, selectedArchive.Identification);
                    }
                    catch (Exception)
                    {
                        // A failed download still goes through HandleDownloadUpdate, so its entry
                        // is removed and the archive state is reset.
                        _systemDownloadFailed = true;
                        HandleDownloadUpdate(selectedPec.Identification, selectedArchive.Identification);
                    }
                });
            });
        }


        /// <summary>
        /// Handle exceptions thrown while operating.
        /// </summary>
        /// <param name="action">The operation to try</param>
        private static void HandlePendingOperation(Action action)
        {
            // Any exception escaping the action is logged and shown in a message box instead of
            // propagating to the caller.
            try
            {
                action();
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ex);
                MessageBox.Show(
                    ex.Message,
                    "Update event error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Clears the previous reboot list and failure flag. With an empty list it returns before
        /// adding a status entry or querying the provider; the reboot itself starts only when the
        /// provider reports back.
        /// </summary>
        public void SystemReboot(List<string> rebootList)
        {
            _rebootList.Clear();
            _systemRebootFailed = false;
            if (rebootList.Count == 0)
            {
                return;
            }

            // This status entry, identified as "SystemReboot", is removed in HandleRebootUpdate
            // when the last reboot finishes.
            _updateManager.OperationRunner.RaiseStatusControlEvent(StatusControlEventType.Add, "SystemReboot", "System Reboot running...", 0, string.Empty, true);

            _deviceReportingProvider.GetCompleteDataXmlAllPecs(rebootList);
        }

        private void StartSystemReboot()
        {
            lock (_rebootList)  // the reboot workers remove their entries
            {
                if (_rebootList.Count == 0)
                {
                    return;
                }

                // Slaves go first. Only when no slave worker was started does the pass go straight
                // to the remaining controllers; otherwise HandleRebootUpdate starts them once the
                // slaves are done.
                if (!RebootServiceLinkSlaves())
                {
                    RebootRemainingControllers();
                }
            }
        }

        private bool RebootServiceLinkSlaves()
        {
            return RebootCommon(ipAddress => IsServiceLinkSlave(_rebootList[ipAddress]));
        }

        private void RebootRemainingControllers()
        {
            RebootCommon(ipAddress => true);  // Reboot remaining entries which were not removed by RebootServiceLinkSlaves()
        }

        private bool RebootCommon(Func<string, bool> ipAddressSelector)
        {
            var success = false;

            // Iterating over a copy of the keys means removals by HandleRebootUpdate cannot
            // invalidate the enumeration.
            foreach (var ipAddress in _rebootList.Keys.ToArray())
            {
                if (!ipAddressSelector(ipAddress))
                {
                    continue;
                }

                // Success means at least one selected worker was started.
                if (RebootInThread(ipAddress))
                {
                    success = true;
                }
            }

            return success;
        }

        private bool RebootInThread(string ipAddress)
        {
            // The target is built from the IP address alone and does not depend on the target
            // list.
            var pecTarget = PecTargetFactory.CreateFtpOnlyPecTarget(ipAddress);

            return ThreadPoolManager.RunWorkerCommon("Reboot", () =>
            {
                HandlePendingOperation(() =>
                {
                    try
                    {
                        _updateManager.RebootInThread(pecTarget);

                        // A successful reboot clears the flag that the download set.
                        SetRebootFlag(ipAddress, false);

                        HandleRebootUpdate(ipAddress);
                    }
                    catch (Exception)
                    {
                        // A failed reboot still removes its entry, so the sequence can move on to
                        // the other controllers.
                        _systemRebootFailed = true;
                        HandleRebootUpdate(ipAddress);
                    }
                });
            });
        }


        //Sets RebootFlag to true or false for given IP address
        private void SetRebootFlag(string ipAddress, bool rebootFlag)
        {
            // Every archive is searched. If a lookup throws, the method stops there and later
            // archives are left unchanged.
            foreach (IArchiveCombinedPecTarget archiveTarget in _pecTargetList.Archives())
            {
                try
                {
                    ICombinedPecTarget relatedPec = archiveTarget.RelatedPecs.Find(ipAddress);

                    if (relatedPec != null)
                    {
                        relatedPec.PecTarget.RebootFlag = rebootFlag;
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Example: controllers P and Q both download archive X. When P finishes, X is still a
        /// value in the list, so X stays Reading. When Q finishes, X is set to Idle and, with the
        /// list empty, any failure is reported and SystemDownloadActive is cleared.
        /// </summary>
        private void HandleDownloadUpdate(string ipAddress, string archiveName)
        {
            if (_activeDownloadsArchivesByIpAddresses.ContainsKey(ipAddress))
            {
                _activeDownloadsArchivesByIpAddresses.Remove(ipAddress);
            }

            if (!_activeDownloadsArchivesByIpAddresses.ContainsValue(archiveName))
            {
                ICombinedPecTarget combinedPecTarget = _pecTargetList.Find(archiveName);
                if (combinedPecTarget != null)
                {
                    combinedPecTarget.PecTarget.State = State.Idle;
                }
            }

            if (_activeDownloadsArchivesByIpAddresses.Count != 0)
            {
                return;
            }

            if (_systemDownloadFailed)
            {
                CTLog.Instance.Log("System download to one or more controller(s) failed.");
                MessageBox.Show("System download to one or more controller(s) failed. Please have a look at the status bar.", "System download error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _systemDownloadFailed = false;
            }

            SystemDownloadActive = false;
        }

        private static bool IsServiceLinkSlave(string controllerRole)
        {
            // Only role "0" counts as a service link slave; "-1" and every other role count as
            // remaining controllers.
            return controllerRole == "0";
        }

        /// <summary>
        /// Example: with the list {A:"0", B:"1"}, A finishing removes A. No slaves are left and A
        /// was a slave, so B is started. When B finishes, the list is empty and control falls
        /// through to the final report.
        /// </summary>
        private void HandleRebootUpdate(string ipAddress)
        {
            lock (_rebootList)  // the reboot workers of the other controllers run at the same time
            {
                if (!_rebootList.ContainsKey(ipAddress))
                    return;

                var rebootItem = _rebootList[ipAddress];
                if (_rebootList.ContainsKey(ipAddress))
                {
                    _rebootList.Remove(ipAddress);
                }

                if (_rebootList.Values.ToArray().Any(IsServiceLinkSlave))  // Do nothing as long as there are service link slaves in the reboot list
                    return;
                
                // Only the completion of a slave starts the second wave; a non-slave finishing
                // while others remain just returns.
                if (_rebootList.Count > 0 && IsServiceLinkSlave(rebootItem))
                {
                    RebootRemainingControllers();
                    return;
                }

                if (_rebootList.Count > 0)  // Do nothing as long as the remaining controllers are being rebooted
                    return;
            }
            
            // This runs outside the lock once the list is empty, and the flag is left set until
            // the next SystemReboot.
            if (_systemRebootFailed)
            {
                CTLog.Instance.Log("System reboot of one or more controller(s) failed.");
                MessageBox.Show("System reboot of one or more controller(s) failed. Please have a look at the status bar.", "System reboot error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            // Removes the status entry added by SystemReboot.
            _updateManager.OperationRunner.RaiseStatusControlEvent(StatusControlEventType.Remove, "SystemReboot", "System Reboot running...", 0, string.Empty, true);
        }
    }
}
