using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Devices.Services.Infobuffer
{
    /// <summary>
    /// Reads and clears the info buffer of a device.
    /// </summary>
    public interface IDeviceInfobufferService : IDeviceService, IToSingleFileSerializer, IDeserializableDeviceService
    {
        IDeviceInformation DeviceInformation { get; }

        bool AllowClearBuffer { get; }

        DateTime LastUpdateTime { get; }

        DeviceInfobufferEntryCollection LoggedEntries { get; }

        event EventHandler<InfobufferEventArgs> LoggedEntriesAvailable;

        /// <summary>Reads the buffer; the entries come with <see cref="LoggedEntriesAvailable"/>.</summary>
        void ReadTargetBuffer();

        void ClearBuffer();
    }

    public abstract class DeviceInfobufferServiceBase : AlwaysAvailableService, IDeviceInfobufferService
    {
        private IDeviceManager _deviceManager;

        protected DeviceInfobufferServiceBase()
        {
            LoggedEntries = new DeviceInfobufferEntryCollection();
        }

        public abstract bool IsAutoRestarted { get; }

        public abstract bool AllowClearBuffer { get; }

        public abstract void ReadTargetBuffer();

        public abstract void ClearBuffer();

        public string DeviceId
        {
            get { return _deviceManager.DeviceId; }
        }

        public IDeviceInformation DeviceInformation { get; protected set; }

        public DateTime LastUpdateTime { get; protected set; }

        public DeviceInfobufferEntryCollection LoggedEntries { get; protected set; }

        protected string OfflineServiceTitle
        {
            get { return DeviceEvents.Properties.Resources.InfobufferTitle; }
        }

        public virtual void InitService(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager;
        }

        public event EventHandler<InfobufferEventArgs> LoggedEntriesAvailable;

        protected void RaiseLoggedEntriesAvailableEvent(InfobufferEventArgs args)
        {
            EventHandler<InfobufferEventArgs> handler = LoggedEntriesAvailable;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        public virtual void Deserialize(string fileName)
        {
        }

        public void Serialize(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fileStream, LoggedEntries);
            }
        }

        public void WriteCsvData(string fileName)
        {
            CSVWriter.WriteCsvData(fileName, this);
        }
    }

    /// <summary>
    /// Writes the entries of an info buffer as a semicolon separated file.
    /// </summary>
    public static class CSVWriter
    {
        public static void WriteCsvData(string fileName, IDeviceInfobufferService service)
        {
            using (var writer = File.CreateText(fileName))
            {
                writer.WriteLine(DeviceEvents.Properties.Resources.InfobufferCsvTitleLine);
                lock (service.LoggedEntries.SyncRoot)
                {
                    foreach (IInfobufferEntry entry in service.LoggedEntries)
                    {
                        writer.WriteLine(string.Join(";", entry.Index.ToString(CultureInfo.InvariantCulture),
                            entry.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture), entry.Message, entry.Description,
                            string.Format("0x{0:X}", entry.Code), entry.InfoValue.ToString(CultureInfo.InvariantCulture),
                            entry.InfoSubValue.ToString(CultureInfo.InvariantCulture)));
                    }
                }
            }
        }
    }
}
