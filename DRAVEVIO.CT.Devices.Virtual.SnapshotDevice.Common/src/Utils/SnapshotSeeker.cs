/*
 * Finds a signal's log file in the top level of a directory: the wildcard pattern is the signal's
 * global id followed by ".*.log", so "42" matches "42.x.log". The first match in enumeration order
 * is returned, or null if nothing matches.
 */
using System.IO;
using System.Linq;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Utils
{
    internal class SnapshotSeeker : IDataPointSnapshotSeeker
    {
        private const string LogFilePattern = ".*.log";

        public FileInfo SearchForSnapshot(DirectoryInfo directory, SignalInfo signalInfo)
        {
            return directory
                .EnumerateFiles(signalInfo.GlobalId + LogFilePattern, SearchOption.TopDirectoryOnly)
                .FirstOrDefault();
        }
    }
}
