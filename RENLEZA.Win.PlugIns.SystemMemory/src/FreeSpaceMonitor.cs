/*
 * Keeps a share of the drive that holds the System Memory data free by deleting stored data files.
 * CheckPartitionReserve reads the data path from the settings container and compares the drive's
 * free-to-total ratio with PartitionReserveFactor. If the ratio is too low, it hands a byte budget
 * to DeleteOldFiles for each year-named folder in turn. DeleteOldFiles works depth first: it
 * clears subdirectories before files and removes folders that end up with zero bytes.
 */
using System;
using System.IO;
using System.Linq;

using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Core.Log;
using RENLEZA.Win.PlugIns.SystemMemory.Properties;

namespace RENLEZA.Win.PlugIns.SystemMemory
{
    internal class FreeSpaceMonitor
    {
        /// <summary>
        /// The model is read from the container on every access, so each check uses the current
        /// settings.
        /// </summary>
        private SystemMemorySettings Settings { get { return _currentSettingsProvider.Model; } }

        /// <summary>
        /// The initial value comes straight from application settings and does not pass through the
        /// property setter's range check.
        /// </summary>
        private double _partitionReserveFactor = Properties.Settings.Default.diskPartitionReserveFactor;

        private readonly IModelContainer<SystemMemorySettings> _currentSettingsProvider;

        /// <exception cref="ArgumentNullException"/>
        public FreeSpaceMonitor(IModelContainer<SystemMemorySettings> currentSettingsProvider)
        {
            if (currentSettingsProvider == null)
            {
                throw new ArgumentNullException("currentSettingsProvider");
            }

            _currentSettingsProvider = currentSettingsProvider;
        }

        public double PartitionReserveFactor
        {
            get { return _partitionReserveFactor; }

            set
            {
                // Out-of-range values are clamped and logged, not rejected: 1.5 becomes 0.99 and 0
                // becomes 0.01.
                if (value > 0.99)
                {
                    _partitionReserveFactor = 0.99;
                    CTLog.Instance.Log(
                        "System Memory: get partitionReserveFactor must be in the range  0.01 to 0.99");
                }
                else if (value < 0.01)
                {
                    _partitionReserveFactor = 0.01;
                    CTLog.Instance.Log("System Memory: get partitionReserveFactor must be in the range  0.01 to 0.99");
                }
                else
                {
                    _partitionReserveFactor = value;
                }
            }
        }

        /// <summary>
        /// Recursively sums the file lengths of the whole subtree, including files in nested
        /// folders.
        /// </summary>
        private static long DirSize(DirectoryInfo d)
        {
            return d.GetFiles().Sum(fi => fi.Length) + d.GetDirectories().Sum(di => DirSize(di));
        }

        /// <summary>
        /// Deletes whole files until the running total reaches sizeToBeDeleted and returns the
        /// bytes removed. Because files are never split, the result can be larger than the request.
        /// Each subdirectory gets only the budget still left.
        /// </summary>
        private static long DeleteOldFiles(DirectoryInfo d, long sizeToBeDeleted)
        {
            var subDirs = d.GetDirectories();

            long deletedSize = 0;

            foreach (var directoryInfo in subDirs)
            {
                deletedSize += DeleteOldFiles(directoryInfo, (sizeToBeDeleted - deletedSize));
                if (DirSize(directoryInfo) == 0)
                {
                    directoryInfo.Delete();
                }

                if (deletedSize >= sizeToBeDeleted)
                {
                    return deletedSize;
                }
            }

            var files = d.GetFiles();

            foreach (var fileInfo in files)
            {
                deletedSize += fileInfo.Length;
                fileInfo.Delete();
                if (deletedSize >= sizeToBeDeleted)
                {
                    return deletedSize;
                }
            }
            return deletedSize;
        }
        
        public void CheckPartitionReserve()
        {
            var dataPath = Settings.SystemMemoryDataPath; //return value ends with \ 
            var driveLetter = Directory.GetDirectoryRoot(dataPath); //return value of Path e. g. "C:\"

            // The drive root is cut to its letter, so "C:\" becomes "C".
            long freeDiskSize = FileUtil.GetFreeDiskSpace(driveLetter.Substring(0, 1));
            long totalSize = FileUtil.GetDiskSize(driveLetter.Substring(0, 1));

            // Example: free 50, total 1000 and factor 0.1 give 0.05, which is below 0.1, so
            // cleanup goes on.
            if ((double)freeDiskSize / totalSize >= PartitionReserveFactor) return;

            CTLog.Instance.Log("System Memory has detected too less free space on partition");

            // In the same example, (1000*0.1 - 50)*1024 gives 51200 as the amount to free.
            long minFreeSpace = ((long)(totalSize * PartitionReserveFactor) - freeDiskSize)*1024;
            long sizeToBeDeleted = DirSize(new DirectoryInfo(dataPath));

            // If all the data under the path is no larger than the shortfall, deleting it cannot
            // close the gap, so nothing is deleted.
            if (sizeToBeDeleted <= minFreeSpace)
            {
                CTLog.Instance.Log("System Memory: deletion of System Memory data cannot solve the problem");
                return;
            }

            CTLog.Instance.Log("System Memory deletes old data...");

            // Only four-character folder names that start with "2" count as year folders. All
            // other folders are left alone.
            var yearDirs = new DirectoryInfo(dataPath)
                .GetDirectories()
                .Where(diYear => diYear.Name.StartsWith("2") && diYear.Name.Length == 4);

            long deleted = 0;

            foreach (var yearDir in yearDirs)
            {
                deleted += DeleteOldFiles(yearDir, minFreeSpace - deleted);
                if (deleted >= minFreeSpace)
                {
                    break;
                }
            }
        }

    }
}
