/*
 * Declares the settable configuration for a snapshot-based virtual device. It extends the static
 * device configuration with paths for data and event models, logged and loaded snapshots, and
 * simulated events, plus two event interval values.
 */
using System;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Configuration
{
    public interface ISnapshotDeviceConfiguration 
         :IStaticDeviceConfiguration
    {
        String DataModelFile { get; set; }
        String LogSnapshotDir { get; set; }
        String LogSnapshotFile { get; set; }

        String EventModelFile { get; set; }
        String SimulatedEventsFile { get; set; }
        Double SimulatedEventsInterval { get; set; }
        Double PendingEventsInterval { get; set; }

        String LoadSnapshotDir { get; set; }
    }
}
