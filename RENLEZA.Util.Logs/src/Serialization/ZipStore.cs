/*
 * Writes a folder-and-file tree into a zip archive through one shared ZipOutputStream. Folders are
 * only name prefixes: the root uses entry names as given and each subfolder prepends its path with
 * a slash, so nesting builds names such as logs/day1/a.log. CreateNewFile starts a new zip entry
 * and returns a write-only stream whose Close ends that entry. Entries are written one after
 * another into the same output, so only one file may be open at a time, which
 * CanHandleMultipleOpenedFiles reports as false. Dispose closes the zip output.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace RENLEZA.Util.Logs.Serialization
{
    /// <summary>
    /// Stores a filesystem a zip file
    /// </summary>
    public class ZipStore : IFilesStore
    {
        private readonly ZipOutputStream _output;
        private readonly RootZipFolder _root;

        /// <summary>
        /// Creates a new ZipStore using an output stream
        /// </summary>
        /// <param name="output">The output stream</param>
        public ZipStore(Stream output)
        {
            if (output == null)
            {
                throw new System.ArgumentNullException("output");
            }

            _output = new ZipOutputStream(output);
            // Entries are written without Zip64 extensions, so the classic zip size limits apply.
            _output.UseZip64 = UseZip64.Off;
            _root = new RootZipFolder(_output);
        }

        /// <summary>
        /// Creates a new ZipStore using an output stream and a password
        /// </summary>
        /// <param name="output">The output stream</param>
        /// <param name="password">The password to use for encrypting the contents</param>
        public ZipStore(Stream output, string password)
            : this(output)
        {
            // The password is set after the stream is created and applies to the entries that are
            // put afterwards.
            _output.Password = password;
        }

        private abstract class ZipFolderBase : IFolderInStore
        {
            private readonly ZipOutputStream _output;
            protected ZipFolderBase(ZipOutputStream output)
            {
                _output = output;
            }

            /// <summary>
            /// Creating a subfolder writes nothing to the archive; it only returns an object that
            /// prefixes names, so an empty subfolder leaves no trace in the zip.
            /// </summary>
            public IFolderInStore CreateSubfolder(string subfolderName)
            {
                return new ZipFolder(GetFullName(subfolderName), _output);
            }

            public Stream CreateNewFile(string fileName)
            {
                string fullName = this.GetFullName(fileName);
                // The entry begins here, and everything written to the returned stream goes into
                // it until that stream is closed.
                _output.PutNextEntry(new ZipEntry(fullName));
                return new ZipFileStream(_output);
            }

            protected abstract string GetFullName(string newEntryName);
        }

        private class RootZipFolder : ZipFolderBase
        {
            public RootZipFolder(ZipOutputStream output)
                : base(output)
            {
            }

            protected override string GetFullName(string newEntryName)
            {
                return newEntryName;
            }
        }

        private class ZipFolder : ZipFolderBase
        {
            private readonly string _name;
            public ZipFolder(string name, ZipOutputStream output)
                : base(output)
            {
                _name = name;
            }

            protected override string GetFullName(string newEntryName)
            {
                // For example a ZipFolder named "logs" stores "a.log" as "logs/a.log", and a
                // subfolder "day1" created from it is named "logs/day1".
                return string.Format("{0}/{1}", _name, newEntryName);
            }
        }

        /// <summary>
        /// Write-only view of the shared zip output for one entry; closing it ends the entry but
        /// leaves the zip output open for later entries.
        /// </summary>
        private class ZipFileStream : Stream
        {
            private readonly ZipOutputStream _baseStream;
            private bool _isAlreadyClosed;
            public ZipFileStream(ZipOutputStream baseStream)
            {
                _baseStream = baseStream;
            }

            public override void Flush()
            {
                _baseStream.Flush();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new System.NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new System.NotSupportedException();
            }

            /// <summary>
            /// CanRead reports false, so callers should not read; this only forwards to the zip
            /// output.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                return _baseStream.Read(buffer, offset, count);
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                _baseStream.Write(buffer, offset, count);
            }

            public override bool CanRead
            {
                get { return false; }
            }

            public override bool CanSeek
            {
                get { return false; }
            }

            public override bool CanWrite
            {
                get { return true; }
            }

            public override long Length
            {
                get { return _baseStream.Length; }
            }

            public override long Position
            {
                get
                {
                    return _baseStream.Position;
                }
                set
                {
                    throw new System.NotSupportedException();
                }
            }

            /// <summary>
            /// The flag makes repeated Close or Dispose calls end the entry once, so a Close
            /// followed by leaving a using block does not call CloseEntry a second time.
            /// </summary>
            public override void Close()
            {
                if (_isAlreadyClosed)
                {
                    return;
                }
                _baseStream.CloseEntry();
                _isAlreadyClosed = true;
            }
        }

        #region IFilesStore Members

        public IFolderInStore Root
        {
            get
            {
                return _root;
            }
        }

        /// <summary>
        /// Every file shares the single ZipOutputStream, so a second file opened before the first
        /// is closed would interleave with it.
        /// </summary>
        public bool CanHandleMultipleOpenedFiles
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Closing the ZipOutputStream finishes the archive; files still open at that point are
            // cut off.
            _output.Close();
        }

        #endregion
    }
}
