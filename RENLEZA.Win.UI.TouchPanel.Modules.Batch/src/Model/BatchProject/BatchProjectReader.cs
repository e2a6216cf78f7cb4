/*
 * Unpacks a batch project archive read through FilesystemReader into a target directory, or lists
 * its top-level folder names as device names. Root files go into the target directory and each
 * folder's files go into a subdirectory named after that folder. Every path is resolved through
 * CombineWithinBase, which rejects names that resolve outside their base directory. Both public
 * methods catch every exception, log it and report failure as null or false; only the argument
 * checks in OpenBatchProject throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENLEZA.Core.Log;
using RENLEZA.Util.Logs.Serialization;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject
{
    internal class BatchProjectReader : IBatchProjectReader
    {
        private readonly IDirectoryWrapper _wrapper;

        public BatchProjectReader()
            : this(new DirectoryWrapper())
        {
        }

        internal BatchProjectReader(IDirectoryWrapper wrapper)
        {
            if (wrapper == null)
            {
                throw new ArgumentNullException("wrapper");
            }

            _wrapper = wrapper;
        }

        public IEnumerable<string> GetDevicesNamseFromProject(Stream input)
        {
            IEnumerable<string> devicesNames;
            try
            {
                using (IFilesystemReader reader = new FilesystemReader(input))
                {
                   devicesNames = GetDevicesNames(reader.Folders);
                }
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log("Exception while getting devices Name from batch project.", ex);
                // A null result, not an empty sequence, marks an archive that could not be read.
                return null;
            }
            return devicesNames;
        }

        public bool OpenBatchProject(Stream input, string targetPath)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            if (targetPath == null)
            {
                throw new ArgumentNullException("targetPath");
            }

            if (!_wrapper.Exists(targetPath))
            {
                throw new InvalidOperationException("TargetPath must exist.");
            }

            try
            {
                using (IFilesystemReader reader = new FilesystemReader(input))
                {
                    // For example, folder "Dev1" holding "a.xml" ends up at targetPath\Dev1\a.xml.
                    SaveFilesOnDisk(targetPath, reader.Files);
                    foreach (IFolder folder in reader.Folders)
                    {
                        SaveFilesOnDisk(CombineWithinBase(targetPath, folder.Name), folder.Files);
                    }
                }
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log("Error while opening batch project", ex);
                // Files already written before the failure are left on disk.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resolves name under basePath. Both paths end with a separator before the
        /// case-insensitive prefix test. With base C:\t, "a.txt" gives C:\t\a.txt and passes, and
        /// "..\x" gives C:\x and throws. A sibling C:\tx also throws, because C:\tx\ does not start
        /// with C:\t\.
        /// </summary>
        private static string CombineWithinBase(string basePath, string name)
        {
            string baseFull = Path.GetFullPath(basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(basePath, name));
            if (!(full + Path.DirectorySeparatorChar).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Entry '" + name + "' points outside of the target directory.");
            }

            return full;
        }

        private static IEnumerable<string> GetDevicesNames(IEnumerable<IFolder> folders)
        {
            // ToList reads the names while the reader is still open, since the caller disposes it
            // right after.
            return folders.Select(zipFolder => zipFolder.Name).ToList();
        }

        private static void SaveFilesOnDisk(string targetPath, IEnumerable<IFile> files)
        {
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            foreach (IFile file in files)
            {
                string path = CombineWithinBase(targetPath, file.Name);
                // FileMode.Create overwrites an existing file of the same name.
                using (var fileStream = new FileStream(path, FileMode.Create))
                {
                    using (Stream fileInput = file.GetStream())
                    {
                        fileInput.CopyTo(fileStream);
                    }
                }
            }
        }
    }
}
