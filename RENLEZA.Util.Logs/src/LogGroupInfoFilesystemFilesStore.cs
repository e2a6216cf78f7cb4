namespace RENLEZA.Util.Logs
{
    using System.IO;

    using RENLEZA.Core.Util;
    using RENLEZA.Util.Logs.LogEntries;
    using RENLEZA.Util.Logs.Serialization;

    /// <summary>
    /// Creates instances of files stores for using with log data.
    /// </summary>
    internal static class LogGroupInfoFilesystemFilesStore
    {
        /// <summary>
        /// Creates a <see cref="FilesystemStore"/> based on the path of an <see cref="ILogGroupInfo"/>.
        /// </summary>
        /// <param name="groupInfo">The group info.</param>
        /// <returns>A new <see cref="FilesystemStore"/> instance specific to current group file.</returns>
        public static FilesystemStore CreateFilesystemStore(LogGroupInfo groupInfo)
        {
            return new FilesystemStore(Path.GetDirectoryName(groupInfo.GroupFile.FullName));
        }

        /// <summary>
        /// Craetes a new <see cref="ZipStore"/> for a file based on the path of an <see cref="ILogGroupInfo"/>.
        /// </summary>
        /// <param name="groupInfo">The group info.</param>
        /// <returns>A new <see cref="ZipStore"/> instance specific to current group file.</returns>
        public static ZipStore CreateZipStore(LogGroupInfo groupInfo)
        {
            string filePath = string.Format("{0}{1}", groupInfo.GroupFile.FullName, ".zip");
            return new ZipStore(File.Create(filePath));
        }

        /// <summary>
        /// Creates an <see cref="InMemoryStore"/> to hold the data in memory only.
        /// </summary>
        /// <returns>A new instance of <see cref="InMemoryStore"/>.</returns>
        public static InMemoryStore CreateInMemoryStore()
        {
            return new InMemoryStore();
        }
    }
}
