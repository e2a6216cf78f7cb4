using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Framework.Plugins;

using RENLEZA.Devices.AC800Pec.Net.Properties;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// <see cref="IDeviceFactory"/> implementation for the AC800Pec device.
    /// </summary>
    public class PecProvider : DisposableBase, IDeviceFactory
    {
        private readonly PecServiceProviderFactory _pecServiceProviderFactory;
        private readonly IDeviceAddressProvider _addressProvider;

        /// <summary>
        /// Checks if class supports device.
        /// </summary>
        /// <param name="deviceManagerId">The id of the device manager that this class supports.</param>
        /// <returns>True if class supports device.</returns>
        public bool SupportsDevice(string deviceManagerId)
        {
            return PecManager.ManagerId == deviceManagerId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PecProvider"/> class.
        /// </summary>
        /// <param name="pecServiceProviderFactory">Pec services factory.</param>
        /// <param name="addressProvider">Device address provider.</param>
        public PecProvider(PecServiceProviderFactory pecServiceProviderFactory, IDeviceAddressProvider addressProvider)
        {
            if (pecServiceProviderFactory == null)
            {
                throw new ArgumentNullException("pecServiceProviderFactory");
            }
            if (addressProvider == null)
            {
                throw new ArgumentNullException("addressProvider");
            }
            _pecServiceProviderFactory = pecServiceProviderFactory;
            _addressProvider = addressProvider;
        }

        /// <summary>
        /// Creates a new 'IManager' object.
        /// </summary>
        /// <param name="configuration">The configuration to use when creating the manager object.</param>
        /// <returns>A 'IManager' object.</returns>
        public IDeviceManager CreateManager(IDeviceConfiguration configuration)
        {
            PecConfiguration pecConfiguration = configuration as PecConfiguration;
            if (pecConfiguration == null)
            {
                throw new DeviceConfigurationException();
            }
            PecServiceProvider serviceProvider = _pecServiceProviderFactory.CreatePecServiceProvider();
            return new PecManager(pecConfiguration, serviceProvider, CultureInfo.CurrentUICulture, _addressProvider);
        }

        /// <summary>
        /// Gets device serializable configuration class containing default configuration for given device registration id.
        /// </summary>
        /// <param name="targetDevice">Target device for which to obtain default configuration.</param>
        /// <returns><see cref="IDeviceConfiguration"/> interface implementation.</returns>
        public IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice)
        {
            if (targetDevice == null)
            {
                throw new ArgumentNullException("targetDevice");
            }
            if (!PecManager.ManagerId.Equals(targetDevice.DeviceManagerId))
            {
                throw new DeviceConfigurationException(string.Format(Strings.InvalidConfigurationRequested, targetDevice.DeviceManagerId));
            }

            string randomSuffix = Guid.NewGuid().ToString();

            return new PecConfiguration(randomSuffix, Strings.PecName + " " + randomSuffix);
        }

        /// <summary>
        /// Gets device serializable configuration class containing default configuration for given device registration id.
        /// </summary>
        /// <param name="deviceManagerId">Device manager registration id.</param>
        /// <returns><see cref="IDeviceConfiguration"/> interface implementation.</returns>
        /// <exception cref="DeviceConfigurationException">
        /// The device manager id is not supported.
        /// </exception>
        public IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId)
        {
            if (deviceManagerId == null)
            {
                throw new ArgumentNullException("deviceManagerId");
            }
            if (!PecManager.ManagerId.Equals(deviceManagerId))
            {
                throw new DeviceConfigurationException(string.Format(Strings.InvalidConfigurationRequested, deviceManagerId));
            }
            string randomSuffix = Guid.NewGuid().ToString();
            return new PecConfiguration(randomSuffix, Strings.PecName + " " + randomSuffix);
        }

        /// <summary>
        /// Gets default configuration without an OPC connection.
        /// </summary>
        /// <returns><see cref="IDeviceConfiguration"/> interface implementation.</returns>
        public IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId)
        {
            PecConfiguration tmp = (PecConfiguration)GetDefaultConfiguration(deviceManagerId);
            tmp.OpcDAConnectionString = "";

            return tmp;
        }

        /// <summary>
        /// Deserializes the configuration for a device from the desired stream, and converts it to a 'IDeviceConfiguration' object.
        /// </summary>
        /// <param name="reader">A stream to deserialize the configuration from.</param>
        /// <returns>A 'IDeviceConfiguration' object.</returns>
        /// <exception cref="DeviceConfigurationException">
        /// The configuration could not be deserialized.
        /// </exception>
        public IDeviceConfiguration DeserializeConfiguration(XmlReader reader)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PecConfiguration));
            try
            {
                return (IDeviceConfiguration)serializer.Deserialize(reader);
            }
            catch (Exception e)
            {
                throw new DeviceConfigurationException(Strings.DeviceConfigurationSerializationError, e);
            }
        }

        /// <summary>
        /// Gets all the devices supported by this device provider.
        /// </summary>
        /// <returns>All the devices supported by this device provider.</returns>
        public IList<ISupportedDeviceInfo> GetSupportedDevices()
        {
            return new List<ISupportedDeviceInfo>
                       {
                           new SupportedDeviceInfo(PecManager.ManagerId, Strings.PecName, Strings.PecDescription)
                       };
        }
    }
}
