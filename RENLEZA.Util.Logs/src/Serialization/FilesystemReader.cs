/*
 * Unpacks a zip stream into memory at construction and exposes it as a two-level view: entries
 * with no directory part become top-level files, and all other entries are grouped into folders
 * named by their full directory path. Each entry's bytes are copied into a byte array, so the
 * Files and Folders lists can be enumerated repeatedly and GetStream hands out a fresh read-only
 * stream each time. Dispose only disposes the zip stream; the unpacked data stays in memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace RENLEZA.Util.Logs.Serialization
{
    /// <summary>
    /// Reads a filesystem from storage
    /// </summary>
    public class FilesystemReader : IFilesystemReader
    {
        /// <summary>
        /// The zip stream is read to its end during construction and afterwards kept only so that
        /// Dispose can release it.
        /// </summary>
        private readonly ZipInputStream _zipStream;
        private readonly IList<Folder> _folders;
        private readonly IList<File> _files;

        #region IFilesystemReader Members

        public IEnumerable<IFolder> Folders
        {
            get
            {
                return _folders;
            }
        }

        public IEnumerable<IFile> Files
        {
            get
            {
                return _files;
            }
        }

        #endregion

        /// <summary>
        /// Creates a new reader for a zip containing filesystem data
        /// </summary>
        /// <param name="input">The zip input stream</param>
        public FilesystemReader(Stream input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            // The whole archive is read here, so construction costs time and memory in proportion
            // to the unpacked size.
            _zipStream = new ZipInputStream(input);
            _folders = new List<Folder>();
            _files = new List<File>();
            Initialize();
        }

        private void Initialize()
        {
            // GetNextEntry moves to the next entry and returns null after the last one, which ends
            // the loop.
            ZipEntry zipEntry = _zipStream.GetNextEntry();
            while (zipEntry != null)
            {
                // The folder key is the entry's whole directory part, so an entry like a/b/c.log
                // goes into a single folder named after the full directory path rather than into
                // nested folders.
                string folderName = Path.GetDirectoryName(zipEntry.Name);
                var entryData = new MemoryStream();
                var buffer = new Byte[4096];
                int count;
                // Read returns 0 at the end of the current entry, so the loop copies exactly that
                // entry's bytes in chunks of at most 4096.
                while ((count = _zipStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    entryData.Write(buffer, 0, count);
                }
                var bytes = entryData.ToArray();
                if (string.IsNullOrEmpty(folderName))
                {
                    _files.Add(new File(zipEntry, bytes));
                }
                else
                {
                    // Folders are found by exact, case-sensitive name; the first entry of a
                    // directory creates its folder, so folders appear in order of first
                    // occurrence.
                    Folder parent = _folders.FirstOrDefault(p => p.Name == folderName);
                    if (parent == null)
                    {
                        parent = new Folder(folderName);
                        _folders.Add(parent);
                    }
                    parent.AddFile(new File(zipEntry, bytes));
                }
                zipEntry = _zipStream.GetNextEntry();
            }
        }


        private class Folder : IFolder
        {

            private readonly IList<IFile> _files;
            private readonly string _name;

            #region IFolder Members

            /// <summary>
            /// The files contained in the folder
            /// </summary>
            public IEnumerable<IFile> Files
            {
                get
                {
                    return _files;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
            }

            public Folder(string name)
            {
                _name = name;
                _files = new List<IFile>();
            }

            #endregion

            public void AddFile(IFile file)
            {
                _files.Add(file);
            }
        }

        /// <summary>
        /// Keeps the zip entry only for its name, and the bytes copied out of the archive for
        /// reading.
        /// </summary>
        private class File : IFile
        {
            private readonly ZipEntry _zipEntry;
            private readonly byte[] _dataBytes;

            #region IFile Members

            /// <summary>
            /// The short name of the file, inside the directory
            /// </summary>
            public string Name
            {
                get
                {
                    // Strips the directory part, so a/b/c.log is reported as c.log.
                    return Path.GetFileName(_zipEntry.Name);
                }
            }

            public File(ZipEntry zipEntry, byte[] dataBytes)
            {
                if (zipEntry == null)
                {
                    throw new ArgumentNullException("zipEntry");
                }

                if (dataBytes == null)
                {
                    throw new ArgumentNullException("dataBytes");
                }
                _zipEntry = zipEntry;
                _dataBytes = dataBytes;
            }

            /// <summary>
            /// The stream containing the actual data
            /// </summary>
            public Stream GetStream()
            {
                // Each call wraps the same array in a new non-writable stream at position 0, so
                // callers cannot change the data and do not share a read position.
                return new MemoryStream(_dataBytes, false);
            }

            #endregion
        }

        #region IDisposable Members

        public void Dispose()
        {
            _zipStream.Dispose();
        }

        #endregion
    }
}
