/*
 * Serves transient-recorder data for a device that is offline, where logs come from files on disk
 * rather than from a live connection. LoadRuntimeData opens the logs under a root folder and
 * passes them to the base class, and disposal releases that opened reference. The recorder-manager
 * calls return without acting, and GetRecordableItems returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.Services.TransientRecorder;

namespace RENLEZA.Devices.AC800PecOffline.Services.TransientRecorder
{
    public class PecOfflineRecorderService : TrecRuntimeDataBase, ITrecManager, IOfflineDeviceService
    {
        /// <summary>
        /// Set to a new collection here and never reassigned in this class, so GetRecorders always
        /// builds from this one object.
        /// </summary>
        private readonly IEnumerable<ITransientRecorder> _recorders = new TransientRecorderCollection();
        /// <summary>
        /// Stays null until LoadRuntimeData runs, and is replaced on each later call.
        /// </summary>
        private LogsReference _offlineLogsReference;

        #region IService Members

        public string Title
        {
            get { return base.OfflineServiceTitle; }
        }

        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        #endregion

        #region ITrecManager Members

        public void SetConfiguration(ITrecConfiguration configuration, TrecConfigurationStatusHandler callback)
        {
        }

        public void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback)
        {
        }

        public void ReadLogs(IList<ITrecLogInformation> logInformationList, TrecLogListHandler callback)
        {
        }

        public void TriggerRecorder(int recorderId)
        {
        }

        public void CancelRecorder(int recorderId)
        {
        }

        public void ClearRecorder(int recorderId)
        {
        }

        public void DeleteTransientRecorders(Action callback)
        {
        }

        public void StartAutoRead(int recorderId, string parentFolder)
        {
        }

        public void StopAutoRead(int recorderId)
        {
        }

        public IDataPointGroup GetRecordableItems()
        {
            return null;
        }

        public event TrecLogHandler AutoReadLogsRetrieved;

        public event TrecDataTransmissionStateChangeHandler AutoReadBegin;

        public event TrecDataTransmissionStateChangeHandler AutoReadFinished;

        public TransientRecorderCollection GetRecorders()
        {
            // Builds a new collection object on every call from _recorders.
            return new TransientRecorderCollection(this._recorders);
        }

        public void ReadStoredLogInformation(int recorderId, TrecLogInformationHandler callback)
        {
        }

        public void BrowseStoredLogInformation(RecorderBrowseHandler callback)
        {
        }

        #endregion

        #region ITrecDataAccess Members

        public bool LoadRuntimeData(string rootPath)
        {
            // Logs live in a fixed subfolder of rootPath; for example, rootPath "D:\Data" gives
            // "D:\Data\Transient Recorder".
            _offlineLogsReference = LogsReference.Create(Path.Combine(rootPath, "Transient Recorder"));
            // Hands the loaded logs to the base class, which uses them from here on.
            OnLogFilesLoaded(_offlineLogsReference.Logs);

            // Returns true whenever LogsReference.Create completes without throwing.
            return true;
        }

        #endregion

        #region ManagedDevice Members

        protected override void DisposeManagedResources()
        {
            // Disposal can come before LoadRuntimeData, when no reference exists yet.
            if (_offlineLogsReference != null)
            {
                _offlineLogsReference.Dispose();
            }

            // Base cleanup runs after this class has released its own reference.
            base.DisposeManagedResources();
        }

        #endregion
    }
}
