/*
 * Creates batch virtual devices on top of the SOAP snapshot factory base. It supplies the
 * controller type, a default configuration with a new GUID id, and the device instance built from
 * a configuration. Before the base decides whether a new instance is needed, it copies the port of
 * an existing endpoint for the device id into the configuration.
 */
namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.DeviceFactories
{
    using System;
    using System.Linq;

    using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
    using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Devices;
    using DRAVEVIO.CT.Devices.Virtual.Proxy.Contracts.SOAP;
    using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
    using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.DeviceFactories;

    using global::RENLEZA.Core.Log;
    using global::RENLEZA.Core.Platform.Devices;
    using global::RENLEZA.Devices.AC800Pec;

    /// <summary>
    /// Factory for batch virtual device
    /// </summary>
    public class BatchDeviceFactory
        : SoapSnapshotDeviceFactoryBase<SoapBatchDeviceConfiguration, BatchVirtualDevice, IBatchDeviceConfiguration>
    {
        protected override string ControllerType
        {
            get
            {
                return "Batch_Device";
            }
        }

        public BatchDeviceFactory(BatchDeviceServiceProviderFactory pecServiceProviderFactory)
            : base(pecServiceProviderFactory)
        {
        }

        protected override SoapBatchDeviceConfiguration GetDefaultConfigurationInternal(string deviceManagerId)
        {
            var deviceId = Guid.NewGuid().ToString();
            // The default name is PecName, a space and the new GUID, so two defaults never share
            // an id.
            var batchDeviceConfiguration = new BatchDeviceConfiguration(deviceId, PecName + " " + deviceId);
            var soapBatchDeviceConfiguration = new SoapBatchDeviceConfiguration(batchDeviceConfiguration, deviceManagerId);
            return soapBatchDeviceConfiguration;
        }

        protected override BatchVirtualDevice CreateDevice(SoapBatchDeviceConfiguration configuration)
        {
            // The three "1.1" strings are fixed values passed positionally. The device name comes
            // from the configuration.
            return new BatchVirtualDevice(
                configuration,
                DeviceManagerId,
                "1.1",
                DeviceDescription,
                ApplicationName,
                "1.1",
                "1.1",
                configuration.DeviceName);
        }

        protected override bool RequiresNewDeviceInstance(SoapBatchDeviceConfiguration configuration)
        {
            // When endpoints already exist for this device id, the first one's current port is
            // written into the configuration. The base check then sees the port actually in use.
            // This mutates the caller's configuration object.
            if (_endpoints.ContainsKey(configuration.DeviceId))
            {
                configuration.SoapPort = _endpoints[configuration.DeviceId].First().CurrentPort;
            }
            return base.RequiresNewDeviceInstance(configuration);
        }
    }
}
