/*
 * Adds the path of a transient recorder model file to the snapshot device configuration.
 */
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;
using DRAVEVIO.CT.Devices.Virtual.BatchDevice.Components;

namespace DRAVEVIO.CT.Devices.Virtual.BatchDevice.Configuration
{
    public interface IBatchDeviceConfiguration : ISnapshotDeviceConfiguration
    {
        /// <summary>
        /// BatchService opens this path read-only with FileMode.Open, so a missing file throws when
        /// the stream is opened.
        /// </summary>
        string TransientRecordersModelFile { get; }
    }
}
