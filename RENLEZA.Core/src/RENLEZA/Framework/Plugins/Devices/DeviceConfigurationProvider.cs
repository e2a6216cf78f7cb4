using System.Xml;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Devices;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Framework.Plugins.Devices
{
    /// <summary>
    /// Device configurations kept in the settings file: one device-configuration element per device, read back
    /// by the device factory its manager id names.
    /// </summary>
    public class DeviceConfigurationProvider : TaldazaConfigurationSection, IDeviceConfigurationProvider
    {
        public const string Id = "RENLEZA.Framework.Plugins.Devices.DeviceConfigurations";
        public const string ActiveDeviceAttribute = "active-device-id";

        private readonly IDeviceRegistry _registry;
        private readonly DeviceConfigurationCollection _configurations = new DeviceConfigurationCollection();
        private string _activeDeviceId;

        public DeviceConfigurationProvider(IDeviceRegistry registry)
        {
            _registry = registry;
        }

        public override string ConfigurationId
        {
            get { return Id; }
        }

        public string ActiveDeviceId
        {
            get { return _activeDeviceId; }
            set
            {
                _activeDeviceId = value;
                IsDirty = true;
            }
        }

        public DeviceConfigurationCollection GetItems()
        {
            return _configurations;
        }

        public IDeviceConfiguration GetConfiguration(string deviceId)
        {
            return _configurations.Contains(deviceId) ? _configurations[deviceId] : null;
        }

        public void AddConfiguration(IDeviceConfiguration configuration, bool makeActive)
        {
            _configurations.Add(configuration);
            if (makeActive)
            {
                _activeDeviceId = configuration.DeviceId;
            }
            IsDirty = true;
        }

        public void RemoveConfiguration(string deviceId)
        {
            _configurations.Remove(deviceId);
            IsDirty = true;
        }

        public override XmlElement GetDefaultConfiguration()
        {
            var document = new XmlDocument();
            return (XmlElement)document.AppendChild(document.CreateElement(SectionElementName));
        }

        public override void SerializeToXml(XmlWriter writer)
        {
            writer.WriteStartElement(SectionElementName);
            if (!string.IsNullOrEmpty(_activeDeviceId))
            {
                writer.WriteAttributeString(ActiveDeviceAttribute, _activeDeviceId);
            }
            foreach (IDeviceConfiguration configuration in _configurations)
            {
                writer.WriteStartElement(DeviceConfigurationSerializer.ConfigurationElement);
                configuration.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public override void ReadFromXml(XmlElement data, UpdateContext updateContext)
        {
            if (data.Name != SectionElementName)
            {
                data = (XmlElement)data.SelectSingleNode(SectionElementName) ?? GetDefaultConfiguration();
            }
            _configurations.Clear();
            _activeDeviceId = data.GetAttribute(ActiveDeviceAttribute);
            foreach (XmlElement element in data.SelectNodes(DeviceConfigurationSerializer.ConfigurationElement))
            {
                IDeviceFactory factory = _registry.GetDeviceFactory(element.GetAttribute(DeviceConfigurationSerializer.ManagerIdAttribute));
                _configurations.Add(factory.DeserializeConfiguration(new XmlNodeReader(element)));
            }
            IsDirty = false;
            if (updateContext != UpdateContext.InitalLoad)
            {
                RaiseSettingsChangedEvent(updateContext);
            }
        }
    }
}
