/*
 * Serves as the base factory for SOAP-exposed snapshot devices. It takes the device name and
 * description from resources and reports the subclass's ControllerType as the supported
 * device-manager id. It turns XML into a TSoapConfiguration. Its device-stopped and
 * device-unregistered callbacks do nothing, and its default configuration without OPC is simply
 * the base class's normal default.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using DRAVEVIO.CT.Devices.Virtual.Proxy;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Contracts.SOAP;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Devices;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Properties;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.DeviceFactories
{
    public abstract class SoapSnapshotDeviceFactoryBase<TSoapConfiguration, TDevice,TConfiguration> : SoapContractDeviceFactory<TSoapConfiguration, TDevice>
        where TSoapConfiguration : SoapConfiguration, ISnapshotDeviceConfiguration
        where TDevice : StaticDeviceBase<TConfiguration>
        where TConfiguration: class, ISnapshotDeviceConfiguration
    {
        /// <summary>
        /// These are fixed release and version strings that subclasses can pass on when they
        /// construct devices.
        /// </summary>
        protected const string DeviceRelease = "1.1";
        protected const string ApplicationVersion = "1.1";
        protected const string ApplicationRelease = "1.1";

        protected readonly string PecName = Strings.SoapSnapshotDeviceFactory_PecName;
        private readonly string _deviceDescriptionString = Strings.SoapSnapshotDeviceFactory_DeviceDescription;
        private readonly string _deviceNameString = Strings.SoapSnapshotDeviceFactory_DeviceNameString;
        protected readonly string ApplicationName = Strings.SoapSnapshotDeviceFactory_ApplicationName;

        protected SoapSnapshotDeviceFactoryBase(PecServiceProviderFactory pecServiceProviderFactory)
            : base(pecServiceProviderFactory)
        { }

        /// <summary>
        /// The subclass supplies this value, and it is exactly what SupportedDeviceManagerId
        /// returns. It has to name the device manager the factory is meant to serve.
        /// </summary>
        protected abstract string ControllerType { get;}

        protected override string DeviceName
        {
            get
            {
                return _deviceNameString;
            }
        }

        protected override string DeviceDescription
        {
            get
            {
                return _deviceDescriptionString;
            }
        }

        protected override string SupportedDeviceManagerId
        {
            get
            {
                return ControllerType;
            }
        }

        protected override void OnDeviceStopped(TDevice device)
        {
        }

        protected override void OnDeviceUnregistered(DeviceSoapContract<TDevice> device)
        {
        }

        protected override IDeviceConfiguration GetDefaultConfigurationWithoutOpcInternal(string deviceManagerId)
        {
            // Delegates to the base GetDefaultConfiguration with the same manager id, so no extra
            // handling happens for the OPC-free case.
            return base.GetDefaultConfiguration(deviceManagerId);
        }

        protected override IDeviceConfiguration DeserializeConfigurationInternal(XmlReader reader)
        {
            // The serializer is built for the concrete TSoapConfiguration, so the XML must match
            // that type's serialized layout, root element included.
            XmlSerializer serializer = new XmlSerializer(typeof(TSoapConfiguration));
            try
            {
                return (IDeviceConfiguration)serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw new DeviceConfigurationException("Problems with configuration deserialization", ex);
            }
        }
    }
}
