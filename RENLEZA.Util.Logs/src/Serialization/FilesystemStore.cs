namespace RENLEZA.Util.Logs.Serialization
{
    using System;
    using System.IO;

    /// <summary>
    /// Implements a file store that has its base at a chosen local directory.
    /// </summary>
    public class FilesystemStore : IFilesStore
    {
        /// <summary>
        /// The root folder.
        /// </summary>
        private readonly DirectoryInFilesStore _root;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilesystemStore" /> class based on the path to existing local directory for the new root.
        /// </summary>
        /// <param name="rootPath">The root path.</param>
        /// <exception cref="System.ArgumentException">Root directory does not exist</exception>
        public FilesystemStore(string rootPath)
        {
            if (!Directory.Exists(rootPath))
            {
                throw new ArgumentException("Root directory does not exist", "rootPath");
            }

            _root = new DirectoryInFilesStore(rootPath);
        }

        /// <summary>
        /// Gets a reference to the root folder of the store.
        /// </summary>
        /// <value>
        /// The root.
        /// </value>
        public IFolderInStore Root
        {
            get
            {
                return _root;
            }
        }

        /// <summary>
        /// Gets a value indicating whether multiple <see cref="Stream" />s can be open at a time.
        /// </summary>
        public bool CanHandleMultipleOpenedFiles
        {
            get { return true; }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Helper class that encapsulates all the details about processing the constent in a directory as a <see cref="IFolderInStore"/>.
        /// </summary>
        /// <remarks>
        /// It's being kept independent to ensure an eaiser transition for data being moved from filesystem
        /// to another kind of store.
        /// </remarks>
        private class DirectoryInFilesStore : IFolderInStore
        {
            /// <summary>
            /// The _name.
            /// </summary>
            private readonly string _name;

            /// <summary>
            /// Initializes a new instance of the <see cref="DirectoryInFilesStore"/> class. 
            /// </summary>
            /// <param name="name">The path to a chosen directory.</param>
            public DirectoryInFilesStore(string name)
            {
                _name = name;
            }

            /// <summary>
            /// Craetes a new subfolder in current scope.
            /// </summary>
            /// <param name="subfolderName">Name of the subfolder.</param>
            /// <returns>A reference to the new subfolder.</returns>
            public IFolderInStore CreateSubfolder(string subfolderName)
            {
                string path = Path.Combine(_name, subfolderName);
                Directory.CreateDirectory(path);
                return new DirectoryInFilesStore(path);
            }

            /// <summary>
            /// Creates a new file in current scope.
            /// </summary>
            /// <param name="fileName">Name of the file.</param>
            /// <returns>A writable stream.</returns>
            public Stream CreateNewFile(string fileName)
            {
                string path = Path.Combine(_name, fileName);
                return File.Create(path);
            }
        }
    }
}
