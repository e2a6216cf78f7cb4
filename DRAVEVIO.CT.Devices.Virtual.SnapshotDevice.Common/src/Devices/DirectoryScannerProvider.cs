/*
 * Lists the files directly inside one directory, fixed at construction, and returns an empty
 * sequence when the listing cannot be started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Devices
{
    internal class DirectoryScannerProvider
    {
        private readonly string _path;

        public DirectoryScannerProvider(string directoryPath)
        {
            _path = directoryPath;
        }

        internal IEnumerable<FileInfo> GetFiles()
        {
            try
            {
                var dInfo = new DirectoryInfo(_path);
                // Only the top level is searched, so files in subdirectories are left out.
                var enumerable = dInfo.EnumerateFiles("*", SearchOption.TopDirectoryOnly);
                return enumerable;
            }
            catch (Exception)
            {
                // Any exception while building the listing, such as from an invalid path, gives
                // callers an empty sequence instead of an error.
                return Enumerable.Empty<FileInfo>();
            }
        }
    }
}
