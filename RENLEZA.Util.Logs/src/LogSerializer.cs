namespace RENLEZA.Util.Logs
{
    using System;
    using System.IO;
    using System.Xml;

    using RENLEZA.Core.Util;
    using RENLEZA.Core.Util.Properties;
    using RENLEZA.Util.Logs.Properties;
    using RENLEZA.Util.Logs.Serialization;
    using RENLEZA.Util.Logs.LogEntries;

    /// <summary>
    /// Saves the CTValueSets in a file.
    /// </summary>
    public class LogSerializer : GroupFileUsingSerializer
    {
        /// <summary>
        /// Creates xml writer settings suitable for processing log files.
        /// </summary>
        /// <returns>A reusable instance.</returns>
        private static XmlWriterSettings CreateSettings()
        {
            return new XmlWriterSettings
                       {
                           Indent = true,
                           CloseOutput = true
                       };
        }

        /// <summary>
        /// Saves the log group and all log group files to a new folder in the file system.
        /// </summary>
        /// <param name="groupInfo">The log group.</param>
        public void SaveLogGroup(LogGroupInfo groupInfo)
        {
            SaveLogGroup(groupInfo, false);
        }

        /// <summary>
        /// Saves the log group to an <see cref="IFilesStore"/>.
        /// </summary>
        /// <param name="groupInfo">The group info.</param>
        /// <param name="store">The files store.</param>
        public void SaveLogGroup(LogGroupInfo groupInfo, IFilesStore store)
        {
            SaveLogGroup(groupInfo, false, store);
        }

        /// <summary>
        /// Saves the log group and all log group files to a new folder in the file system.
        /// </summary>
        /// <param name="groupInfo">The log group info.</param>
        /// <param name="ommitData">if set to <c>true</c> only the log group index is written.</param>
        public void SaveLogGroup(LogGroupInfo groupInfo, bool ommitData)
        {
            using (var store = LogGroupInfoFilesystemFilesStore.CreateFilesystemStore(groupInfo))
            {
                SaveLogGroup(groupInfo, ommitData, store);
            }
        }

        /// <summary>
        /// Saves the log group and all log group files to a new folder in the file system.
        /// </summary>
        /// <param name="groupInfo">The group file.</param>
        /// <param name="omitData">if set to <c>true</c> only index file will be saved.</param>
        /// <param name="store">A file-system store.</param>
        private void SaveLogGroup(LogGroupInfo groupInfo, bool omitData, IFilesStore store)
        {
            ValidateGroupInfo(groupInfo);

            using (var xmlWriter = XmlWriter.Create(store.Root.CreateNewFile(groupInfo.GroupFile.Name), CreateSettings()))
            {
                new XmlLogsIndexSerializer(xmlWriter).Serialize(groupInfo);
            }

            if (!omitData)
            {
                WriteLogEntries(store, groupInfo);
            }

            if (!groupInfo.IsDescriptionEmpty)
            {
                WriteDescription(store, groupInfo.Description);
            }
        }

        /// <summary>
        /// Writes the log entries consent into a files store.
        /// </summary>
        /// <param name="store">The store.</param>
        /// <param name="groupInfo">The group info.</param>
        private static void WriteLogEntries(IFilesStore store, LogGroupInfo groupInfo)
        {
            foreach (LogEntry entryInfo in groupInfo.LogEntries)
            {
                using (var stream = store.Root.CreateNewFile(entryInfo.FileName))
                {
                    groupInfo.Data[entryInfo.Index].Export(stream);
                }
            }
        }

        /// <summary>
        /// Writes the description <see cref="string"/> into a store.
        /// </summary>
        /// <param name="store">The store.</param>
        /// <param name="description">The description.</param>
        private static void WriteDescription(IFilesStore store, string description)
        {
            using (StreamWriter writer = new StreamWriter(store.Root.CreateNewFile("remarks.txt")))
            {
                writer.WriteLine(description);
            }
        }

        /// <summary>
        /// Saves the log group.
        /// </summary>
        /// <param name="groupInfo">
        /// The log group.
        /// </param>
        protected override void SerializeSafely(LogGroupInfo groupInfo)
        {
            SaveLogGroup(groupInfo);
        }
    }
}
