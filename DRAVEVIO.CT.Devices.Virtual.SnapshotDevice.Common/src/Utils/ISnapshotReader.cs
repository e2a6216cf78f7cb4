/*
 * Abstracts fetching a single SnapshotItem by its integer data point id.
 */
using System;
using RENLEZA.Core.Util.Snapshots;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal interface ISnapshotReader
    {
        SnapshotItem GetItem(Int32 dataPointId);
    }
}
