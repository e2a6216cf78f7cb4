/*
 * Compares an archive against a controller and decides whether a download, and a secure download,
 * is possible. CompareInThread queues the work as a counted worker through ThreadPoolManager, so
 * ThreadPoolManager.WaitAllThreadsFinished can wait for it. It returns only whether the work was
 * queued. Results go into the caller's list keyed by controller identification, and progress and
 * failures are announced through CompareEvent.
 */
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using System;
using System.Collections.Generic;
using LansaLin.DA.TargetAccessException;

namespace DRAVEVIO.CT.PecTool.Core
{
    public class TargetComparer
    {
        private readonly UpdateManager _updateManager;
        private readonly Comparison _comparison;
        public event CompareEventHandler CompareEvent;

        public TargetComparer(UpdateManager updateManager)
        {
            _updateManager = updateManager;
            _comparison = new Comparison();
        }

        public bool CompareInThread(IArchiveCombinedPecTarget selectedArchive, IFtpPecTarget selectedPec, SortedList<string, SystemDownloadData> compareList)
        {
            // If the controller is not reachable, the comparison is tried once more with a new
            // FTP-only target. Failures go to CompareEvent and are stored on the original
            // selectedPec, never on the replacement.
            return ThreadPoolManager.RunWorkerCommon("Compare", () =>
            {
                try
                {
                    selectedPec.Open();
                    DoCompare(selectedPec, selectedArchive, compareList);
                }
                catch (TargetNotAvailableException)
                {
                    try
                    {
                        IFtpPecTarget newPec = PecTargetFactory.CreateFtpOnlyPecTarget(selectedPec.Identification);
                        newPec.Open();
                        // The working directory is reset when the new connection starts on the
                        // host side.
                        if (newPec.TargetAccess.IsCurrentWorkingDirectoryOnHost())
                        {
                            newPec.TargetAccess.SetDir();
                        }
                        DoCompare(newPec, selectedArchive, compareList);
                    }
                    catch (TargetNotAvailableException exception)
                    {
                        RaiseCompareEvent(selectedArchive.Identification, selectedPec.Identification, CompareEventType.PecNotAvailable);
                        selectedPec.Exception = exception;
                        selectedPec.ErrorStatus = ErrorStatus.Pec;
                    }
                    catch (Exception e)
                    {
                        RaiseCompareEvent(selectedArchive.Identification, selectedPec.Identification, CompareEventType.Error);
                        selectedPec.Exception = e;
                        selectedPec.ErrorStatus = ErrorStatus.Pec;
                    }
                }
                catch (Exception e)
                {
                    RaiseCompareEvent(selectedArchive.Identification, selectedPec.Identification, CompareEventType.Error);
                    selectedPec.Exception = e;
                    selectedPec.ErrorStatus = ErrorStatus.Pec;
                }
            });
        }

        /// <summary>
        /// Reads the controller configuration before comparing. SortedList.Add throws on a
        /// duplicate identification, and that exception reaches the handlers above as a general
        /// Error.
        /// </summary>
        private void DoCompare(IFtpPecTarget newFtpPec, IArchiveCombinedPecTarget archive, SortedList<string, SystemDownloadData> compareList)
        {
            newFtpPec.ReadConfig();
            // The archive's inner target is cast to IZipPecTarget; any other type throws and is
            // reported as an Error.
            SystemDownloadData compareResult = CreateCompareData((IZipPecTarget)archive.PecTarget, newFtpPec);
            compareList.Add(newFtpPec.Identification, compareResult);
            RaiseCompareEvent(archive.Identification, newFtpPec.Identification, CompareEventType.CompareDone);
        }
        
        private SystemDownloadData CreateCompareData(IZipPecTarget selectedArchive, IFtpPecTarget selectedPec)
        {
            var warningMsg = string.Empty;
            var errorMsg = string.Empty;

            IEnumerable<CompareData> compareDatas = _comparison.Compare(selectedArchive, selectedPec);
            // Initializers run in order, so errorMsg may be written by both checks, and WarningMsg
            // and ErrorMsg are read only after both have run.
            var result = new SystemDownloadData(compareDatas)
            { 
                DownloadPossible = _updateManager.CheckDownloadPossible(selectedPec, selectedArchive, ref errorMsg), 
                SecureDownloadPossible = selectedPec.ServicesProvider.GetService<PECConfigurator.BL.Core.Target.Services.IDownloadService>().CheckSecureDownload(selectedArchive, ref warningMsg, ref errorMsg), 
                WarningMsg = warningMsg,
                ErrorMsg = errorMsg
            };
            return result;
        }
        
        private void RaiseCompareEvent(string archiveName, string controllerIpAddress, CompareEventType eventType)
        {
            var handler = CompareEvent;
            if (handler != null) handler(archiveName, controllerIpAddress, eventType);
        }

        /// <summary>
        /// Runs only the file comparison, synchronously and on the caller's thread, with no
        /// download checks and no events.
        /// </summary>
        public IEnumerable<CompareData> Compare(IZipPecTarget selectedArchive, IFtpPecTarget selectedPec )
        {
            return _comparison.Compare(selectedArchive, selectedPec);
        }

    }
}
