using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Util.Logs;

namespace RENLEZA.Devices.AC800PecOffline.Services
{
    /// <summary>
    /// Keeps the log files of a runtime data folder (which is deleted once loaded) in a copy of its own, browses and reads them
    /// and deletes the copy when disposed.
    /// </summary>
    public sealed class LogsReference : IDisposable
    {
        private const int BrowseDepth = 2;
        private readonly string _folder;

        private LogsReference(string folder, IList<LogGroupInfo> logs)
        {
            _folder = folder;
            Logs = logs;
        }

        public IList<LogGroupInfo> Logs { get; private set; }

        public static LogsReference Create(string folder)
        {
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(copy);
            if (Directory.Exists(folder))
            {
                Copy(new DirectoryInfo(folder), copy);
            }
            IList<LogGroupInfo> logs = LogDeserializer.BrowseForLogs(new DirectoryInfo(copy), BrowseDepth);
            foreach (LogGroupInfo log in logs)
            {
                LogDeserializer.ReadLogs(log); // the tabs chart the groups' data as they get them
            }
            return new LogsReference(copy, logs);
        }

        private static void Copy(DirectoryInfo source, string target)
        {
            foreach (FileInfo file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(target, file.Name));
            }
            foreach (DirectoryInfo directory in source.GetDirectories())
            {
                Copy(directory, Directory.CreateDirectory(Path.Combine(target, directory.Name)).FullName);
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }
    }
}
