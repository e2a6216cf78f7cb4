using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Devices.Services.ComponentInformation
{
    /// <summary>
    /// Reads the versions of a device's components (software versions).
    /// </summary>
    public interface IComponentInformationProvider : IDeviceService, IToSingleFileSerializer, IDeserializableDeviceService
    {
        event EventHandler<ComponentInformationEventArgs> ComponentInformationAvailable;

        List<ComponentInformationResponse> GetComponentInformation();

        /// <summary>Reads the versions; they come with <see cref="ComponentInformationAvailable"/>.</summary>
        void GetComponentInformationAsync();
    }

    public abstract class ComponentInformationProviderBase : AlwaysAvailableService, IComponentInformationProvider
    {
        private IDeviceManager _deviceManager;
        private List<ComponentInformationResponse> _componentInformationList = new List<ComponentInformationResponse>();

        public abstract bool IsAutoRestarted { get; }

        public abstract List<ComponentInformationResponse> GetComponentInformation();

        public abstract void GetComponentInformationAsync();

        public string DeviceId
        {
            get { return _deviceManager.DeviceId; }
        }

        protected string OfflineServiceTitle
        {
            get { return DeviceLoad.Properties.Resources.ComponentInformationTitle; }
        }

        /// <summary>Setting the list announces it with <see cref="ComponentInformationAvailable"/>.</summary>
        protected List<ComponentInformationResponse> ComponentInformationList
        {
            get { return _componentInformationList; }
            set
            {
                _componentInformationList = value;
                RaiseComponentInformationAvailableEvent();
            }
        }

        public virtual void InitService(IDeviceManager deviceManager)
        {
            _deviceManager = deviceManager;
        }

        public event EventHandler<ComponentInformationEventArgs> ComponentInformationAvailable;

        protected void RaiseComponentInformationAvailableEvent()
        {
            EventHandler<ComponentInformationEventArgs> handler = ComponentInformationAvailable;
            if (handler != null)
            {
                handler(this, new ComponentInformationEventArgs(_componentInformationList));
            }
        }

        public virtual void Deserialize(string fileName)
        {
        }

        public void Serialize(string fileName)
        {
            using (var fileStream = new FileStream(fileName, FileMode.Create))
            {
                new ComponentInformationBinarySerializer().Serialize(_componentInformationList, fileStream);
            }
        }

        public void WriteCsvData(string fileName)
        {
            using (var fileStream = File.Create(fileName))
            {
                new ComponentInformationCsvSerializer().Serialize(_componentInformationList, fileStream);
            }
        }
    }

    public class ComponentInformationBinarySerializer
    {
        public void Serialize(List<ComponentInformationResponse> response, Stream stream)
        {
            new BinaryFormatter().Serialize(stream, response);
        }
    }

    public class ComponentInformationCsvSerializer
    {
        public void Serialize(List<ComponentInformationResponse> response, Stream stream)
        {
            var writer = new StreamWriter(stream);
            writer.WriteLine(DeviceLoad.Properties.Resources.ComponentInformationCsvTitleLine);
            foreach (ComponentInformationResponse entry in response)
            {
                writer.WriteLine(string.Join(";", entry.Category, entry.Name, entry.Description, entry.Version, entry.Size, entry.Link));
            }
            writer.Flush();
        }
    }
}
