using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.SlowTrending;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Util.Logs;

namespace RENLEZA.Devices.AC800PecOffline.Services.SlowTrending
{
    /// <summary>
    /// Service for offline recorder from voltage quality device provider.
    /// </summary>
    public class PecOfflineSlowTrendingService : AlwaysAvailableService, IOfflineSlowTrendingService
    {
        #region Private Fields

        private const string DefaultExportFolder = "SlowTrending";

        private LogsReference _offlineLogsReference;

        private IDeviceManager _deviceManager;

        #endregion

        #region Implementation of IOfflineDeviceService

        /// <summary>
        /// Returns an identification string for the device that this instance is servicing.
        /// </summary>
        public string DeviceId
        {
            get { return _deviceManager.DeviceId; }
        }

        /// <summary>
        /// Returns false to comply with the interface definition.
        /// </summary>
        public bool IsAutoRestarted
        {
            get { return false; }
        }

        /// <summary>
        /// Returns a string containing Slow Trending file name
        /// </summary>
        public string Title
        {
            get { return OfflineSlowTrendingServiceUtil.Title; }
        }

        #endregion

        #region Implementation of ISlowTrendingService
        /// <summary>
        /// Fires when log files have been loaded
        /// </summary>
        public event SlowTrendingLogFilesLoadedHandler LogFilesLoadedEvent;

        /// <summary>
        /// Initializes this with the device that it is servicing
        /// </summary>
        /// <param name="deviceManager">the device manager that this service is made available through</param>
        public void InitService(IDeviceManager deviceManager)
        {
            if (deviceManager == null) throw new ArgumentNullException("deviceManager");

            _deviceManager = deviceManager;
        }

        /// <summary>
        /// Raises the LogFilesLoaded event
        /// </summary>
        /// <param name="logs">the log files to raise the event with</param>
        protected virtual void OnLogFilesLoaded(IList<LogGroupInfo> logs)
        {
            var copy = LogFilesLoadedEvent;
            if (copy == null) return;

            copy(this, logs);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Loads a runtime data set from the given root path
        /// </summary>
        /// <param name="rootPath">the root path in which to search for the data</param>
        /// <returns><c>true</c> if the data was loaded; otherwise <c>false</c></returns>
        public bool LoadRuntimeData(string rootPath)
        {
            var folder = Path.Combine(rootPath, DefaultExportFolder);
            _offlineLogsReference = LogsReference.Create(folder);
            OnLogFilesLoaded(_offlineLogsReference.Logs);

            return true;
        }

        /// <summary>
        /// Dispose of managed resources
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (_offlineLogsReference != null)
                _offlineLogsReference.Dispose();
            base.DisposeManagedResources();
        }
        #endregion
    }
}
