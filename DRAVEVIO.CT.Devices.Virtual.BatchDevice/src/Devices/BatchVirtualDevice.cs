/*
 * Builds a static virtual device from an IBatchDeviceConfiguration and logs each creation by
 * device name. It supplies the base class with a FileSnapshotTransientRecorderModelProvider built
 * from the configuration, the inherited signal model provider, time converter and data type
 * resolver, and the application and device identity.
 */
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Components;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Devices;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using RENLEZA.Core.Log;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Devices
{
    public class BatchVirtualDevice : StaticDeviceBase<IBatchDeviceConfiguration>
    {
        public BatchVirtualDevice(IBatchDeviceConfiguration configuration, string deviceType, string deviceRelease, string deviceDescription,
            string applicationName, string applicationVersion, string applicationRelease, string deviceName)
            : base(configuration, deviceType, deviceRelease, deviceDescription, applicationName, applicationVersion, applicationRelease, deviceName)
        {
            CTLog.Instance.Log($"Batch Virtual {deviceName} device created");
        }

        /// <summary>
        /// Override of the base hook whose result maps uint keys to transient recorders.
        /// </summary>
        protected override IModelProvider<System.Collections.Generic.Dictionary<uint, ITransientRecorder>> CreateTrecModelProvider(IBatchDeviceConfiguration configuration)
        {
            return new FileSnapshotTransientRecorderModelProvider(configuration, SignalsModelProvider, _timeConverter, DataTypeResolver, ApplicationName, ApplicationVersion, ApplicationRelease, DeviceName);
        }
    }
}
