/*
 * Treats a zip archive as a target by extracting it into a fresh randomly named folder under the
 * temp path. That folder serves as RootDir for the inherited file operations. The constructor only
 * prepares the empty folder. Open unzips an existing archive and reads the release, release info
 * and controller type from the extracted files. Save packs every file under the folder back into
 * the archive, replacing it. Dispose deletes the folder, so changes not saved before Dispose are
 * lost.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.PecSoap;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra
{
    public class ZipArchiveTarget : FileSystemAccess
    {
        /// <summary>
        /// When true, Open skips extraction and the archive file is produced only by Save.
        /// </summary>
        private readonly bool _newZipArchive;
        private readonly string _zipArchiveName;

        /// <summary>
        /// RootDir is a random name under the temp path, so it normally does not exist yet; if it
        /// does, read-only flags are cleared so the recursive delete can remove it.
        /// TargetInternalException passes through, and any other failure is wrapped in one.
        /// </summary>
        public ZipArchiveTarget(string file, bool newArchive)
            : base(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))
        {
            try
            {
                if (Directory.Exists(RootDir))
                {
                    RecursiveResetReadOnlyAttribute(RootDir);
                    Directory.Delete(RootDir, true);
                }

                if (!Directory.Exists(RootDir))
                {
                    Directory.CreateDirectory(RootDir);
                }
            }
            catch (TargetInternalException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }

            _zipArchiveName = file;
            _newZipArchive = newArchive;
        }

        /// <summary>
        /// The order matters: the release file is read before CheckSupportedRelease runs, and the
        /// controller type is read from the extracted hardware.xml. For a new archive nothing is
        /// read, so these properties keep their base values.
        /// </summary>
        public override void Open()
        {
            if (!_newZipArchive)
            {
                Unzip();

                ReleaseWithRevision = ReadReleaseFile();
                ReleaseInfo = ReadMatlabSimulinkRelease();
                CheckSupportedRelease();
                ControllerType = GetControllerType();
            }
        }

        public override void Save()
        {
            Zip();
        }

        /// <summary>
        /// Returns the archive's last write time in UTC. An unusable path becomes
        /// TargetInternalException, and a missing file becomes TargetNotAvailableException.
        /// </summary>
        public DateTime GetTargetModifiedDate()
        {
            FileInfo fileInfo;
            try
            {
                fileInfo = new FileInfo(_zipArchiveName);
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }

            if (!fileInfo.Exists)
            {
                throw new TargetNotAvailableException("Could not find " + _zipArchiveName);
            }         

            fileInfo.LastWriteTimeUtc.ToLongDateString();
            fileInfo.LastWriteTimeUtc.ToShortDateString();
            fileInfo.LastWriteTimeUtc.ToLongTimeString();
            fileInfo.LastWriteTimeUtc.ToShortTimeString();
            return fileInfo.LastWriteTimeUtc;
        }

        /// <summary>
        /// hardware.xml is looked up relative to RootDir; any failure while reading or
        /// deserializing it is reported as a formatting error.
        /// </summary>
        public override string GetControllerType()
        {
            if (!IsFile("hardware.xml"))
            {
                throw new TargetFileNotAvailableException("Could not find hardware.xml");
            }

            try
            {
                using (var stream = GetRawStreamForReading("hardware.xml"))
                {
                    HardwareFile hardwareFile = new HardwareFileDeserializer().ReadHardwareFile(stream);
                    return hardwareFile.ControllerType;
                }
            }
            catch (Exception e)
            {
                throw new TargetInternalException("hardware.xml is not properly formatted", e);
            }
        }

        public override IpConfig GetIpConfig()
        {
            return ReadIpConfig();
        }

        public override PecDeviceType GetDeviceType()
        {
            return ReadDeviceType();
        }

        /// <summary>
        /// Copies the device type file out of the extracted tree with gunzip enabled, then rewinds
        /// the memory stream so XmlDocument reads from the start. The result holds the text of each
        /// DeviceType child of the root element in document order. For example, a root with three
        /// DeviceType children gives a three-element CompatibleDeviceTypes array.
        /// </summary>
        private PecDeviceType ReadDeviceType()
        {
            var deviceType = new PecDeviceType();
            try
            {
                var configFile = new XmlDocument();
                using (var ms = new MemoryStream())
                {
                    CopyFileFromTarget(@"flash\sys\config\DeviceTypeFile.xml", ms, true);
                    ms.Position = 0;
                    configFile.Load(ms);
                }

                XmlNodeList nodes = configFile.DocumentElement.SelectNodes("DeviceType");

                deviceType.CompatibleDeviceTypes = new string [nodes.Count];
                int i = 0;
                foreach (XmlNode node in nodes)
                {
                    deviceType.CompatibleDeviceTypes[i] = node.InnerText;
                    i ++;
                }
                return deviceType;
            }
            catch (TargetFileNotAvailableException)
            {
                throw new TargetFileNotAvailableException("Invalid target, could not find file DeviceTypeFile.xml");
            } 
            catch (TargetException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
        }

        /// <summary>
        /// Rebuilds the archive from scratch with every file under RootDir, so directories that
        /// hold no files are not stored.
        /// </summary>
        private void Zip()
        {
            Stream fileStreamOut = null;
            ZipOutputStream zipOutputStream = null;
            FileStream fileStreamIn = null;

            try
            {
                if (File.Exists(_zipArchiveName))
                {
                    // Resetting the attributes clears a read-only flag so File.Create can truncate
                    // and overwrite the existing archive.
                    File.SetAttributes(_zipArchiveName, FileAttributes.Archive | FileAttributes.Normal);
                }

                fileStreamOut = File.Create(_zipArchiveName);
                // Zip64 extensions are turned off for the written archive.
                zipOutputStream = new ZipOutputStream(fileStreamOut) {UseZip64 = UseZip64.Off};

                string[] filenames = Directory.GetFiles(RootDir, "*", SearchOption.AllDirectories);

                foreach (string filename in filenames)
                {
                    // Example: with RootDir "C:\Temp\abc", the file "C:\Temp\abc\flash\sys\a.xml"
                    // becomes "\flash\sys\a.xml" and then, after the replace below, the entry
                    // "/flash/sys/a.xml".
                    string entryName = filename.Remove(0, RootDir.Length);
                                
                    fileStreamIn = File.OpenRead(filename);

                    // Each file is read whole into memory before being written as one entry.
                    var buffer = new byte[fileStreamIn.Length];
                    fileStreamIn.Read(buffer, 0, buffer.Length);

                    fileStreamIn.Close();

                    entryName = entryName.Replace("\\", "/");
                   
                    var entry = new ZipEntry(entryName); 
                    
                    zipOutputStream.PutNextEntry(entry);                                  
                    zipOutputStream.Write(buffer, 0, buffer.Length);
                }

                // Finish writes the archive's central directory; the finally then closes the zip
                // stream and the output file.
                zipOutputStream.Finish();
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
            finally
            {
                if (fileStreamIn != null)
                {
                    fileStreamIn.Close();
                }
                if (zipOutputStream != null)
                {
                    zipOutputStream.Close();
                }
                if (fileStreamOut != null)
                {
                    fileStreamOut.Close();
                }
            }
        }

        /// <summary>
        /// Extracts every entry of the archive into RootDir. A corrupt archive becomes
        /// TargetException, and any other open failure becomes TargetNotAvailableException. Each
        /// entry's input stream is closed before the next one is opened. The last stream and the
        /// zip file are closed in the finally.
        /// </summary>
        public void Unzip()
        {
            ZipFile zipfile;
            Stream zipEntryInputStream = null;

            try
            {
                zipfile = new ZipFile(_zipArchiveName);
            }
            catch (ZipException zipException)
            {
                throw new TargetException("Invalid zip file " + _zipArchiveName, zipException);
            }
            catch (Exception exception)
            {
                throw new TargetNotAvailableException("Could not find " + _zipArchiveName, exception);
            }

            try
            {                
                foreach (ZipEntry zipEntry in zipfile)
                { 
                    if (zipEntryInputStream != null)
                    {
                        zipEntryInputStream.Close();
                    }
                    zipEntryInputStream = zipfile.GetInputStream(zipEntry);

                    string directoryName = Path.GetDirectoryName(zipEntry.Name);
                    string fileName = Path.GetFileName(zipEntry.Name);
                    // Example: on Windows the entry "flash/sys/a.xml" gives "flash\sys" and
                    // "a.xml", so the path is "flash\sys\a.xml"; a root-level entry "a.xml" gives
                    // "\a.xml".
                    string fileNameWithPath = directoryName + Path.DirectorySeparatorChar + fileName;

                    // Entries such as "../x.txt" resolve outside RootDir and are rejected. This
                    // TargetException is raised inside the outer try, so callers see it as the
                    // inner exception of a TargetInternalException.
                    if (!IsInsideRootDir(fileNameWithPath))
                    {
                        throw new TargetException("Invalid zip entry " + zipEntry.Name);
                    }

                    // Directory entries only create their folder; file entries also need it to
                    // exist before their write stream is opened.
                    CreateDirectory(directoryName);

                    if (zipEntry.IsFile)
                    {
                        using (var writeStream = GetStreamForWriting(fileNameWithPath, false))
                        {
                            // Copying to a local fixes the stream the lambda uses, since
                            // zipEntryInputStream is reassigned on the next iteration and closed
                            // in the finally.
                            Stream readStream = zipEntryInputStream;
                            Wrap(() => CopyInternally(readStream, writeStream));
                        }
                    }
                }

            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
            finally
            {
                if (zipEntryInputStream != null)
                {
                    zipEntryInputStream.Close();
                }
                zipfile.Close();               
            }
        }

        /// <summary>
        /// The root gets exactly one trailing separator so a sibling such as "C:\Temp\abc2" cannot
        /// match the prefix "C:\Temp\abc\". Leading separators are trimmed from the relative path
        /// because Path.Combine would otherwise drop the root. For example, "\a.xml" checks as root
        /// plus "a.xml". The prefix test ignores case.
        /// </summary>
        private bool IsInsideRootDir(string relativePath)
        {
            string root = Path.GetFullPath(RootDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(root, relativePath.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Does nothing if the working folder is already gone. Otherwise it clears read-only flags,
        /// deletes the whole extracted tree, and wraps unexpected failures in
        /// TargetInternalException.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (!Directory.Exists(RootDir))
                {
                    return;
                }

                RecursiveResetReadOnlyAttribute(RootDir);
                Directory.Delete(RootDir, true);
            }
            catch (TargetFileNotAvailableException)
            {
                throw;
            }
            catch (TargetInternalException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new TargetInternalException("Internal error", e);
            }
        }
    }
}
