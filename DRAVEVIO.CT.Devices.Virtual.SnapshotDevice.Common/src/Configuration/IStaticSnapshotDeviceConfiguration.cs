/*
 * Adds a transient recorder count to the snapshot device configuration. IStaticDeviceConfiguration
 * is listed again, though the base interface already inherits it.
 */
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration
{
    public interface IStaticSnapshotDeviceConfiguration
         :ISnapshotDeviceConfiguration, IStaticDeviceConfiguration
    {
        int TransientRecordersCount { get; set; }
    }
}
