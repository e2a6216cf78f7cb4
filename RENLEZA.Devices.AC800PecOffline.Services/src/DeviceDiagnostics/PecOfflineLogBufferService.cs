using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ReadLog;


namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// A service to provide log buffers for devices. 
    /// </summary>
    public class PecOfflineLogBufferService : ReadLogProviderBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        private const string DefaultExportFolder = "Log Terminal";
        private const string DefaultOfflineFilename = "Log Terminal.bin";

        /// <summary>
        /// Requests the target log buffer asynchronously. The results will be reported through the event.
        /// </summary>
        public override void ReadLogBufferAsync()
        {
            RaiseLogBufferAvailableEvent();
        }

        /// <summary>
        /// Gets the device's title.
        /// </summary>
        public string Title
        {
            get { return OfflineServiceTitle; }
        }

        /// <summary>
        /// Gets a value indicating whether the device is auto restarted.
        /// </summary>
        /// <returns>true if the device is auto restarted; otherwise, false.</returns>
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        #region IDeserializableDeviceService interface implementation

        /// <summary>
        /// Deserializes from a file and loads the offline data into the observable collectionss
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                var formatter = new BinaryFormatter { Binder = new OfflineDataBinder() };
                LogBufferResponse = (LogBufferResponse)formatter.Deserialize(fs);
            }
        }
        #endregion

        #region IOfflineDeviceService interface implementation
        /// <summary>
        /// Update the source of the offline data. Returns false if the data could not be loaded.
        /// </summary>
        /// <param name="rootPath">root path of the project</param>
        /// <returns>Whether the service was updated successfully</returns>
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
