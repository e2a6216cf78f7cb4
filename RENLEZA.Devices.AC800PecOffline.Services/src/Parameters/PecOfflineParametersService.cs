using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Snapshots;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Snapshots;


namespace RENLEZA.Devices.AC800PecOffline.Services.Parameters
{
    /// <summary>
    /// This service provides low-level access to the Parameter items of a device.
    /// </summary>
    internal class PecOfflineParametersService : AlwaysAvailableService, IOfflineDeviceService, IOfflineParametersService
    {
        private IDeviceManager _deviceManager;
        
        #region Implementation of IOfflineDeviceService

        /// <summary>
        /// Returns a string containing Device Id
        /// </summary>
        public string DeviceId
        {
            get { return _deviceManager.DeviceId; }
        }

        /// <summary>
        /// Returns a string containing Parameters file name.
        /// </summary>
        public string Title
        {
            get { return ParameterSnapshotFilenames.OfflineServiceTitle; }
        }

        /// <summary>
        /// Returns false for the interface defintion.
        /// </summary>
        public bool IsAutoRestarted
        {
            get { return false; }
        }

        /// <summary>
        /// Initializes the device manager
        /// </summary>
        public void InitService(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager;
        }
        #endregion

        #region IOfflineParametersService Implementation

        /// <summary>
        /// Fires when a parameters snapshot has been loaded.
        /// </summary>
        public event ParametersSnapshotLoadedHandler ParametersSnapshotLoadedEvent;

        /// <summary>
        /// The parameters snapshot last loaded.
        /// </summary>
        public SnapshotDataProvider ParametersSnapshot { get; private set; }

        /// <summary>
        /// Raises a parameters snapshot loaded event.
        /// </summary>
        /// <param name="provider">The snapshot provider.</param>
        protected void OnParametersSnapshotLoaded(SnapshotDataProvider provider)
        {
            ParametersSnapshotLoadedHandler handler = ParametersSnapshotLoadedEvent;
            if (handler != null)
            {
                handler(this, provider);
            }
        }
        #endregion

        /// <summary>
        /// Loads the parameters from local file
        /// </summary>
        public bool LoadRuntimeData(string rootPath)
        {
            var exportFolder = Path.Combine(rootPath, "Parameters");
            var fileName = Path.Combine(exportFolder, "Parameters.snapshot");

            try
            {
                var snapshotReader = new XmlSnapshotReader(fileName);
                var snapshotProvider = new SnapshotDataProvider(snapshotReader);
                ParametersSnapshot = snapshotProvider;
                OnParametersSnapshotLoaded(snapshotProvider);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
