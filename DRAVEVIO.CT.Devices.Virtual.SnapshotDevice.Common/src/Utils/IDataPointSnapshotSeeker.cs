/*
 * Abstracts finding the snapshot file for one signal inside a given directory and returning it as
 * a FileInfo.
 */
using System.IO;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal interface IDataPointSnapshotSeeker
    {
        FileInfo SearchForSnapshot(DirectoryInfo directory, SignalInfo signalInfo);
    }
}
