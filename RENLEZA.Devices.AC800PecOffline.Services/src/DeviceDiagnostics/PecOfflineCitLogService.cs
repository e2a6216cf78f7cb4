using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.CitLog;


namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// A service to provide the CIT log of an offline device: the one saved with its runtime data or opened from a file.
    /// </summary>
    public class PecOfflineCitLogService : CitLogProviderBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        private const string DefaultExportFolder = "CIT Log";
        private const string DefaultOfflineFilename = "CIT Log.bin";

        /// <summary>
        /// Requests the CIT log. The loaded log will be reported through the event.
        /// </summary>
        public override void ReadCitLogAsync()
        {
            RaiseCitLogAvailableEvent();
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
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        /// <summary>
        /// Deserializes the CIT log from a file.
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                CitLogResponse = (CitLogResponse)new BinaryFormatter { Binder = new OfflineDataBinder() }.Deserialize(fs);
            }
        }

        /// <summary>
        /// Loads the CIT log of the runtime data in rootPath. Returns false if it could not be loaded.
        /// </summary>
        public bool LoadRuntimeData(string rootPath)
        {
            try
            {
                Deserialize(Path.Combine(rootPath, DefaultExportFolder, DefaultOfflineFilename));
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
