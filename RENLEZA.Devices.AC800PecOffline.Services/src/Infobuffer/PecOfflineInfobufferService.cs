using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.Infobuffer;

namespace RENLEZA.Devices.AC800PecOffline.Services.Infobuffer
{
    /// <summary>
    /// This service provides low-level access to the Infobuffer items of a device.
    /// </summary>
    internal class PecOfflineInfobufferService : DeviceInfobufferServiceBase, IOfflineDeviceService, IDeserializableDeviceService
    {
        #region Private Fields
        private const string DefaultExportFolder = "Infobuffer";
        private const string DefaultOfflineFilename = "Infobuffer.bin";

        private PecOfflineManager _pecManager;

        #endregion Private Fields

        /// <summary>
        /// Offline Infobuffer Provider
        /// </summary>
        public string Title
        {
            get { return OfflineServiceTitle; }
        }

        /// <summary>
        /// Gets a value for Allow Clear Buffer for Offline.
        /// </summary>
        public override bool AllowClearBuffer
        {
            get { return false; }
        }

        /// <summary>
        /// This service is not Auto Restarted.
        /// </summary>
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        #region IDeviceService Implementation Members

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="deviceManager">Manager of this service</param>
        public override void InitService(IDeviceManager deviceManager)
        {
            _pecManager = (PecOfflineManager)deviceManager;

            // To set Device Id, Device type and Make
            DeviceInformation = _pecManager.GetDeviceInformation();

            base.InitService(deviceManager);
            LoggedEntries.Clear();
        }

        /// <summary>
        /// Requests the target buffer asynchronously. 
        /// The results will be reported through the LoggedEntriesAvailableHandler event 
        /// with DeviceInfobufferEntryCollection collection or an Exception.
        /// </summary>
        public override void ReadTargetBuffer()
        {
            RaiseLoggedEntriesAvailableEvent(new InfobufferEventArgs(LoggedEntries, LastUpdateTime));
        }

        /// <summary>
        /// This option is not valid for Offline.
        /// </summary>
        public override void ClearBuffer()
        {
        }

        #endregion IDeviceService Implementation Members

        #region IDeserializableDeviceService interface implementation
        /// <summary>
        /// Deserializes from a file and loads the offline data into the observable collectionss
        /// </summary>
        public override void Deserialize(string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Open))
            {
                var formatter = new BinaryFormatter { Binder = new OfflineDataBinder() };
                var infobufferItems = (DeviceInfobufferEntryCollection)formatter.Deserialize(fs);
                lock (LoggedEntries.SyncRoot)
                {
                    LoggedEntries.Clear();
                    LoggedEntries.AddRange(infobufferItems);
                }
                LastUpdateTime = DateTime.Now;
                RaiseLoggedEntriesAvailableEvent(new InfobufferEventArgs(LoggedEntries, LastUpdateTime));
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
