using System;

namespace RENLEZA.Util.Logs.Serialization
{
    public interface IFilesStore : IDisposable
    {
        /// <summary>
        /// This implies a FileTree.ExportToFilesystem.
        /// </summary>
        IFolderInStore Root { get; }

        /// <summary>
        /// Can we open multiple files at the same time, or do work in other files,
        /// while a stream is open on another file?
        /// <p/>
        /// This is used to see whether serializations or write or sequential, whether to buffer values, etc.
        /// If a Filesystem can handle that, there are some advantages relating to threading to
        /// allow writing to its streams directly.
        /// </summary>
        bool CanHandleMultipleOpenedFiles { get; }
    }
}
