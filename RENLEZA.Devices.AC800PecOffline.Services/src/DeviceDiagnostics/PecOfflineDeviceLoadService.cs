using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceLoad;

namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// A service providing the device load data. 
    /// </summary>
    public class PecOfflineDeviceLoadService : DeviceLoadProviderBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        private const string DefaultExportFolder = "Controller Load";
        private const string DefaultOfflineFilename = "Controller Load.bin";

        /// <summary>
        /// Must be set false as per the interface definition
        /// </summary>
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        public string Title
        {
            get { return OfflineServiceTitle; }
        }

        /// <summary>
        /// Load measurement is not supported offline. 
        /// </summary>
        public override void TriggerLoadMeasurementAsync()
        {
        }

        /// <summary>
        /// Setting the sampling duration is not supported offline.
        /// </summary>
        /// <param name="duration">The sampling duration in seconds</param>
        public override void WriteSamplingDurationAsync(int duration)
        {
        }

        /// <summary>
        /// Setting the sampling interval is not supported offline.
        /// </summary>
        /// <param name="interval">The sampling interval in seconds.</param>
        public override void WriteSamplingIntervalAsync(int interval)
        {
        }

        /// <summary>
        /// Requests the last recorded trended data.
        /// </summary>
        public override void ReadSnapshotAsync()
        {
            RaiseDeviceLoadAvailableEvent();
        }

        #region IDeserializableDeviceService interface implementation

        /// <summary>
        /// Deserializes from a file and loads the offline data into the observable collections.
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                var formatter = new BinaryFormatter { Binder = new OfflineDataBinder() };
                DeviceLoadSnapshot = (DeviceLoadSnapshot)formatter.Deserialize(fs);
            }
        }
        #endregion

        #region IOfflineDeviceService interface implementation
        /// <summary>
        /// Update the source of the offline data. Returns false if the data could not be loaded.
        /// </summary>
        /// <param name="rootPath">root path of the project</param>
        /// <returns>true if the data was loaded; otherwise, false.</returns>
        public bool LoadRuntimeData(string rootPath)
        {
            var exportFolder = Path.Combine(rootPath, DefaultExportFolder);
            var fileName = Path.Combine(exportFolder, DefaultOfflineFilename);

            try
            {
                Deserialize(fileName);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
