using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace RENLEZA.Core.Util
{
    /// <summary>
    /// File and folder helpers: the application's folders and file names made safe.
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// Folder of the application's configuration files (taldaza-configuration.xml, log file, caches).
        /// </summary>
        private const string ConfigurationFolderName = "Control Terminal";

        public static string GetApplicationFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetConfigurationFolder()
        {
            var folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), ConfigurationFolderName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string GetConfigurationFilePath(string fileName)
        {
            return Path.Combine(GetConfigurationFolder(), fileName);
        }

        /// <summary>
        /// Resolves a path relative to the application folder; rooted paths are returned as they are.
        /// </summary>
        public static string GetAbsolutePath(string path)
        {
            return Path.GetFullPath(Path.Combine(GetApplicationFolder(), path));
        }

        public static string RemoveInvalidChars(string fileName, string replacement)
        {
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), replacement));
        }

        public static bool IsEmptyFolder(string path, bool recursive)
        {
            if (!Directory.Exists(path))
            {
                return true;
            }
            var option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            return recursive ? !Directory.EnumerateFiles(path, "*", option).Any() : !Directory.EnumerateFileSystemEntries(path).Any();
        }

        public static long GetFreeDiskSpace(string drive)
        {
            return GetDrive(drive).AvailableFreeSpace;
        }

        public static long GetDiskSize(string drive)
        {
            return GetDrive(drive).TotalSize;
        }

        public static void OpenInFileManager(string path)
        {
            Process.Start(path);
        }

        private static DriveInfo GetDrive(string drive)
        {
            // callers pass a drive letter; where there are none the drive of the path is used
            return Path.DirectorySeparatorChar == '\\' ? new DriveInfo(drive) : new DriveInfo(Path.GetPathRoot(GetApplicationFolder()));
        }
    }
}
