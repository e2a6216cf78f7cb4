/*
 * Device factory for the snapshot device, reporting the controller type "Snapshot_Device". It
 * builds a default configuration with a new GUID as id and creates SnapshotDevice instances from a
 * SOAP snapshot configuration.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.DeviceFactories;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.DeviceFactories;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Devices;
using RENLEZA.Devices.AC800Pec;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Configuration
{
    /// <summary>
    /// Default device factory and configuration.
    /// </summary>
    [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Object stored for later disposal.")]
    public class SoapSnapshotDeviceFactory : SoapSnapshotDeviceFactoryBase<SoapSnapshotDeviceConfiguration, Devices.SnapshotDevice, IStaticSnapshotDeviceConfiguration>
    {
        protected override string ControllerType => "Snapshot_Device";

        public SoapSnapshotDeviceFactory(PecServiceProviderFactory pecServiceProviderFactory) : base(pecServiceProviderFactory)
        {
        }
        protected override SoapSnapshotDeviceConfiguration GetDefaultConfigurationInternal(string deviceManagerId)
        {
            // A fresh GUID is used per call, so every default configuration gets a distinct id,
            // and its name is PecName, a space, then that id.
            string id = Guid.NewGuid().ToString();
            return new SoapSnapshotDeviceConfiguration(new SnapshotDeviceConfiguration(id, PecName + " " + id), deviceManagerId);
        }

        protected override Devices.SnapshotDevice CreateDevice(SoapSnapshotDeviceConfiguration configuration)
        {
            // Passes fixed "1.1" strings as the release, application version and application
            // release, and takes the device name from the configuration.
            return new Devices.SnapshotDevice(configuration, DeviceManagerId, "1.1", DeviceDescription, ApplicationName, "1.1", "1.1", configuration.DeviceName);
        }

           }
}
