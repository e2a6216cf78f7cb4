using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ResourceInfo;

namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// A service to provide resource information about a device.
    /// </summary>
    public class PecOfflineResourceInfoService : ResourceInfoProviderBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        private const string DefaultExportFolder = "Resource Info";
        private const string DefaultOfflineFilename = "Resource Info.bin";

        /// <summary>
        /// PecOfflineResourceInfoService does not support AutoRestart. 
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
        /// Gets resource information asynchronously.
        /// </summary>
        public override void GetResourceInfoAsync()
        {
            RaiseResourceInfoAvailableEvent();
        }

        #region IDeserializableDeviceService interface implementation
        /// <summary>
        /// Deserializes from a file and loads the offline data into the resource information.
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                var formatter = new BinaryFormatter { Binder = new OfflineDataBinder() };
                ResourceInfo = (ResourceInfo)formatter.Deserialize(fs);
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
