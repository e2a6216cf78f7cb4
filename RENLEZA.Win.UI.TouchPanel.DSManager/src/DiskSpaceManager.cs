/*
 * Keeps free space on the drive that holds the logging modules' log folders above a percentage, by
 * deleting the oldest log files when free space falls below it. A timer calls OnTimerEvent every
 * 300000 ms. The first call runs Init, which resolves each module's log folder under the app data
 * folder, registers it through Subscribe and fixes the threshold in _lowLevel. Subscribe triggers
 * CalculateMinValue, which may raise the configured percentage in the shared settings model. On
 * each later tick, when enabled, the manager works out how many bytes are missing to reach the
 * threshold, gathers the monitored files and deletes them oldest first until that many bytes are
 * freed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.DSManager.Settings;
using Timer = System.Timers.Timer;
using ILoggingModule = RENLEZA.Core.Common.DSManager.ILoggingModule;

namespace RENLEZA.Win.UI.TouchPanel.DSManager
{
    /// <summary>
    /// This class implements the Disk Space Manager logic
    /// </summary>
    public class DiskSpaceManager : DisposableBase, IBackgroundService
    {
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly IEnumerable<Lazy<ILoggingModule>> _lazyLoggingModules;
        private readonly DiskSpaceManagerSettingsProvider _settingsProvider;
        private readonly object _lock = new object();
        /// <summary>
        /// Monitored log directories, held without duplicates; the first entry's first character is
        /// taken as the drive for all space calculations.
        /// </summary>
        private readonly List<string> _paths = new List<string>();
        /// <summary>
        /// Interval in milliseconds (five minutes). Elapsed is raised on a thread-pool thread, so
        /// ticks can overlap, which _cleaning and _lock guard against.
        /// </summary>
        private readonly Timer _timer = new Timer(300000);
        /// <summary>
        /// Set while a cleanup runs, so an overlapping tick returns at once instead of queuing on
        /// the lock.
        /// </summary>
        private bool _cleaning;
        /// <summary>
        /// Set after the "no more files" message is logged, and cleared again as soon as a later
        /// run enumerates any entry.
        /// </summary>
        private bool _noMoreFiles;
        /// <summary>
        /// Threshold percentage of free space; -1 means Init has not completed yet, and any other
        /// value makes Init return at once.
        /// </summary>
        private int _lowLevel = -1;

        /// <summary>
        /// DiskSpaceManager constructor
        /// </summary>
        /// <param name="settingsProvider">Settings provider</param>
        /// <param name="appEnvironmentSettings">Application environment settings provider</param>
        /// <param name="lazyLoggingModules">Logging modules that are monitored by the DSM</param>
        /// <exception cref="ArgumentNullException"></exception>
        public DiskSpaceManager(DiskSpaceManagerSettingsProvider settingsProvider,
            AppEnvironmentSettingsProvider appEnvironmentSettings,
            IEnumerable<Lazy<ILoggingModule>> lazyLoggingModules)
        {
            if (settingsProvider == null) throw new ArgumentNullException(nameof(settingsProvider));
            if (appEnvironmentSettings == null) throw new ArgumentNullException(nameof(appEnvironmentSettings));
            if (lazyLoggingModules == null) throw new ArgumentNullException(nameof(lazyLoggingModules));

            _settingsProvider = settingsProvider;
            _appEnvironmentSettings = appEnvironmentSettings;
            _lazyLoggingModules = lazyLoggingModules;
            _timer.Elapsed += OnTimerEvent;
            // The first tick, and with it Init, happens only after one full interval, not at
            // construction.
            _timer.Start();
        }

        /// <summary>
        /// Method which checks if entry exists in the list of log directories.
        /// If the entry doesn't exist then it will be added
        /// </summary>
        /// <param name="entry">Directory to be monitored</param>
        private void Subscribe(string entry)
        {
            // Duplicates are ignored, so two modules reporting the same log directory are
            // monitored and counted once.
            if (_paths.Contains(entry))
            {
                return;
            }
            _paths.Add(entry);
            // Recalculated after every addition, so the limit reflects all directories registered
            // so far.
            CalculateMinValue();
        }

        /// <summary>
        /// Method that recalculates used disk space by the monitored directories
        /// and sets the new minimum valid free disk space percentage.
        /// It can be used only to set higher value for the percentage.
        /// </summary>
        private void CalculateMinValue()
        {
            // The drive is taken from the first character of the first path, and every other path
            // is measured against this drive too.
            var driveLetter = _paths[0].Substring(0, 1);
            var driveInfo = new DriveInfo(driveLetter);
            var usedSpace = 0L;
            foreach (var path in _paths)
            {
                var dirInfo = new DirectoryInfo(path);
                if (!dirInfo.Exists)
                {
                    continue;
                }
                var files = dirInfo.GetFileSystemInfos();
                // Totals every file, including nested ones through GetUsedSpace; missing
                // directories contribute nothing.
                usedSpace += files.Sum(info => GetUsedSpace(info));
            }
            // Percentage of the drive occupied by everything except the monitored logs, truncated
            // toward zero. Example: 100 GB total, 30 GB free and 20 GB of logs gives (100 - 30 -
            // 20) / 100 * 100 = 50.
            var value = (int)((double)(driveInfo.TotalSize - driveInfo.AvailableFreeSpace - usedSpace) / driveInfo.TotalSize * 100);
            _settingsProvider.Model.MinimumDiskFreeSpacePercentageLimit = value;
            // The configured percentage is only ever raised to the limit here, never lowered.
            if (_settingsProvider.Model.MinimumDiskFreeSpacePercentageLimit > _settingsProvider.Model.MinimumDiskFreeSpacePercentage)
            {
                _settingsProvider.Model.MinimumDiskFreeSpacePercentage = _settingsProvider.Model.MinimumDiskFreeSpacePercentageLimit;
            }
        }

        private void OnTimerEvent(object source, ElapsedEventArgs e)
        {
            // Runs on every tick but only does work until _lowLevel is set, so Init happens even
            // while cleanup is disabled.
            Init();
            // Checked before the lock, so a tick that arrives while another is cleaning returns
            // immediately.
            if (_cleaning || !_settingsProvider.Model.Enabled)
            {
                return;
            }

            lock (_lock)
            {
                try
                {
                    _cleaning = true;
                    var numberOfBytesToBeRemoved = GetNumberOfBytesToBeRemoved();
                    if (numberOfBytesToBeRemoved == 0L)
                    {
                        return;
                    }
                    var allMonitoredFiles = GetAllMonitoredFiles();
                    RemoveOldestFiles(allMonitoredFiles, numberOfBytesToBeRemoved);
                }
                finally
                {
                    // Reset in finally, so neither the early return for zero bytes nor an
                    // exception from a directory listing leaves later ticks blocked.
                    _cleaning = false;
                }
            }
        }

        /// <summary>
        /// Init method add all monitored directories and initialized minimum valid disk space value
        /// </summary>
        /// <exception cref="InvalidOperationException"></exception>
        private void Init()
        {
            if (_lowLevel != -1)
            {
                return;
            }

            if (_settingsProvider == null)
            {
                throw new InvalidOperationException("Failed to start DSM. Settings module is missing.");
            }

            // Reading Value creates each lazily resolved module here, on the first tick.
            var modules = _lazyLoggingModules.Select(module => module.Value);
            foreach (var module in modules)
            {
                Subscribe(Path.Combine(_appEnvironmentSettings.GetAppDataFolder(), module.GetLogDirectory())); // Calls CalculateMinValue() method
            }

            // Read once, after all subscriptions, so it includes any raise made by
            // CalculateMinValue; later changes to the setting are not seen by this instance.
            _lowLevel = _settingsProvider.Model.MinimumDiskFreeSpacePercentage;
        }

        /// <summary>
        /// Calculates the number of bytes needed to be removed
        /// </summary>
        /// <returns>Zero or number of bytes needed to be removed</returns>
        private long GetNumberOfBytesToBeRemoved()
        {
            var driveLetter = _paths[0].Substring(0, 1);
            var drive = new DriveInfo(driveLetter);

            // Current free space as a percentage of the whole drive.
            var keepingPercentage = (double)drive.AvailableFreeSpace / drive.TotalSize * 100;
            // The negated comparison returns 0 when free space equals the threshold, and also when
            // the percentage is NaN.
            if (!(keepingPercentage < _lowLevel))
            {
                return 0L;
            }
            // The shortfall in percentage points is converted to bytes. Example: a 100 GB drive
            // with 5 GB free is at 5 percent; with _lowLevel 10 this returns (10 - 5) / 100 * 100
            // GB = 5 GB.
            return (long)((_lowLevel - keepingPercentage) / 100 * drive.TotalSize);
        }

        /// <summary>
        /// Create a collection with all monitored files
        /// </summary>
        /// <returns>all monitored files</returns>
        private IEnumerable<FileSystemInfo> GetAllMonitoredFiles()
        {
            var files = new List<FileSystemInfo>();
            foreach (var path in _paths)
            {
                var dirInfo = new DirectoryInfo(path);
                if (!dirInfo.Exists)
                {
                    continue;
                }
                
                var infos = dirInfo.GetFileSystemInfos();
                // Only one level is flattened: the files directly in a monitored directory plus
                // the direct entries of its subdirectories, which may themselves be directories
                // and are then removed whole by RemoveOldestFiles.
                foreach (var info in infos)
                {
                    switch (info)
                    {
                        case FileInfo fi:
                            files.Add(fi);
                            break;
                        case DirectoryInfo di:
                            files.AddRange(di.GetFileSystemInfos());
                            break;
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// Remove files until reach the minimum valid free disk space level
        /// </summary>
        /// <param name="monitoredFiles">Files that are monitored by the DSM</param>
        /// <param name="bytesToFree">Number of bytes that are need to be freed</param>
        private void RemoveOldestFiles(IEnumerable<FileSystemInfo> monitoredFiles, long bytesToFree)
        {
            // Sorted oldest first by creation time; OrderBy is stable, so entries with equal times
            // keep their list order.
            var orderedFilesByDateOldestFirst = monitoredFiles.OrderBy(info => info.CreationTime);

            using var enumerator = orderedFilesByDateOldestFirst.GetEnumerator();
            while (bytesToFree > 0 && enumerator.MoveNext())
            {
                // Cleared for every enumerated entry, so the message below is skipped only when
                // the previous run also logged it and this run enumerated nothing.
                _noMoreFiles = false;
                switch (enumerator.Current)
                {
                    case FileInfo fi:
                    {
                        // The length is read before deleting and subtracted only if Delete
                        // succeeds; a locked or protected file is logged and skipped.
                        var fileLength = fi.Length;
                        try
                        {
                            enumerator.Current.Delete();
                            bytesToFree -= fileLength;
                        }
                        catch (IOException e)
                        {
                            CTLog.Instance.Log(e);
                        }
                        catch (UnauthorizedAccessException e)
                        {
                            CTLog.Instance.Log(e);
                        }
                        break;
                    }
                    case DirectoryInfo di:
                        // Subtracts only the bytes of the files actually deleted inside the
                        // directory.
                        bytesToFree -= RemoveDirectory(di);
                        break;
                }
            }
            
            // Bytes are still owed here only when every entry has been tried.
            if (bytesToFree <= 0 || _noMoreFiles)
            {
                return;
            }

            CTLog.Instance.Log("No more files available to remove by Disk Space Manager");
            _noMoreFiles = true;
        }

        /// <summary>
        /// Calculates used space by the directory
        /// </summary>
        /// <param name="dirInfo">Directory</param>
        /// <returns>Used space in bytes</returns>
        private static long GetUsedSpace(FileSystemInfo dirInfo)
        {
            // Recursively totals file lengths; any entry that is not a FileInfo is treated as a
            // DirectoryInfo.
            switch (dirInfo)
            {
                case FileInfo fileInfo:
                    return fileInfo.Length;
                default:
                    var usedSpace = 0L;
                    var subDirectories = ((DirectoryInfo)dirInfo).GetFileSystemInfos();
                    foreach (var info in subDirectories)
                    {
                        switch (info)
                        {
                            case DirectoryInfo dir:
                                usedSpace += GetUsedSpace(dir);
                                break;
                            default:
                                var file = (FileInfo)info;
                                usedSpace += file.Length;
                                break;
                        }
                    }
                    return usedSpace;
            }
        }

        /// <summary>
        /// Removes directory and all files and subdirectories inside, calculates and returns removed space
        /// </summary>
        /// <param name="dirInfo">Directory that should be removed</param>
        /// <returns>Removed space</returns>
        private static long RemoveDirectory(DirectoryInfo dirInfo)
        {
            var remove = 0L;
            var files = dirInfo.GetFileSystemInfos();
            // Children are deleted depth first, so each subdirectory is emptied before its own
            // Delete, which without arguments fails on a non-empty directory; a failure is logged
            // and the remaining entries are still processed.
            foreach (var info in files)
            {
                try
                {
                    switch (info)
                    {
                        case DirectoryInfo di:
                            remove += RemoveDirectory(di);
                            info.Delete();
                            break;
                        default:
                            var fileLength = ((FileInfo)info).Length;
                            info.Delete();
                            remove += fileLength;
                            break;
                    }
                }
                catch (IOException e)
                {
                    CTLog.Instance.Log(e);
                }
                catch (UnauthorizedAccessException e)
                {
                    CTLog.Instance.Log(e);
                }
            }

            try
            {
                // If any child could not be deleted, this throws IOException, which is logged and
                // leaves the directory in place.
                dirInfo.Delete();
            }
            catch (IOException e)
            {
                CTLog.Instance.Log(e);
            }
            catch (UnauthorizedAccessException e)
            {
                CTLog.Instance.Log(e);
            }

            // Counts only the bytes of files whose deletion succeeded.
            return remove;
        }
    }
}
