using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ComponentInformation;

namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// A plug-in providing component information
    /// </summary>
    public class PecOfflineComponentInformationService : ComponentInformationProviderBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        private const string DefaultExportFolder = "Software Versions";
        private const string DefaultOfflineFilename = "Software Versions.bin";

        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        public string Title
        {
            get { return OfflineServiceTitle; }
        }

        /// <summary>
        /// Initializes a new instance of the PecOfflineComponentInformationService oject. 
        /// </summary>
        public PecOfflineComponentInformationService() { }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="deviceManager">Manager of this service</param>
        public override void InitService(IDeviceManager deviceManager)
        {
            base.InitService(deviceManager);
            ComponentInformationList.Clear();
        }

        /// <summary>
        /// Gets the list of component information.
        /// </summary>
        public override List<ComponentInformationResponse> GetComponentInformation()
        {
            return ComponentInformationList;
        }

        /// <summary>
        /// Gets component information.
        /// </summary>
        public override void GetComponentInformationAsync()
        {
            RaiseComponentInformationAvailableEvent();
        }

        #region IDeserializableDeviceService interface implementation

        /// <summary>
        /// Deserializes from a file and loads the offline data into the component information collection.
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                var formatter = new BinaryFormatter();
                ComponentInformationList = (List<ComponentInformationResponse>)formatter.Deserialize(fs);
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
