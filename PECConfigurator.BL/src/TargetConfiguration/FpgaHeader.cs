/*
 * Reads header data from FPGA files: description, version and, for archives, a list of device
 * types. It also checks archive headers against the device type reported by a controller or IO
 * device. FpgaHeaderFactory dispatches on file extension to one of two private factories. One
 * reads a fixed-width text header, and the other extracts a tar stream to a temporary directory
 * and parses the first XML descriptor found. FpgaHeaderV2.Validate writes its outcome into a
 * messages container and returns false only after adding an error message.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using RENLEZA.Core.Log;
using ICSharpCode.SharpZipLib.Tar;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.PecSoap;
using LansaLin.DA.TargetAccessException;

namespace PECConfigurator.BL.TargetConfiguration
{
    #region AbstractFpgaHeader

    /// <summary>
    /// Stores the file name, description and version given at construction, and leaves Validate to
    /// each header version.
    /// </summary>
    internal abstract class AbstractFpgaHeader : IFpgaHeader
    {
        private readonly string _fileNameWithExtension;
        private readonly string _description;
        private readonly string _version;


        public string Description
        {
            get { return _description; }
        }

        public string Version
        {
            get { return _version; }
        }

        protected string FileNameWithExtension
        {
            get { return _fileNameWithExtension; }
        }

        protected AbstractFpgaHeader(string fileNameWithExtension, string description, string version)
        {
            _version = version;
            _description = description;
            _fileNameWithExtension = fileNameWithExtension;
        }

        public abstract bool Validate(IPecTargetAccess pecTargetAccess, int linkNumber, IWritableMessagesContainer messagesContainer);
    }

    #endregion

    internal class FpgaHeaderFactory : IFpgaHeaderFactory
    {
        #region private fields

        /// <summary>
        /// Keys are lower-case extensions including the dot, and values are factory instances that
        /// are cast back on lookup.
        /// </summary>
        private readonly Hashtable _factoriesByFileExtension;

        #endregion

        public FpgaHeaderFactory()
        {
            _factoriesByFileExtension = new Hashtable();
            _factoriesByFileExtension[".fpf"] = new FpgaHeaderV1Factory();
            _factoriesByFileExtension[".fpz"] = new FpgaHeaderV1Factory();
            _factoriesByFileExtension[".tar"] = new FpgaHeaderV2Factory();
            _factoriesByFileExtension[".tgz"] = new FpgaHeaderV2Factory();
        }

        public IFpgaHeader CreateFpgaHeader(string fileNameWithExtension, Stream headerStream)
        {
            // Lower-casing lets "X.TGZ" match ".tgz". GetExtension returns only the last
            // extension, so "x.tar.gz" yields ".gz" and is rejected.
            string extension = Path.GetExtension(fileNameWithExtension).ToLower();

            // Hashtable returns null for a missing key rather than throwing, and the check below
            // relies on that.
            IFpgaHeaderFactory fpgaHeaderFactory = (IFpgaHeaderFactory)_factoriesByFileExtension[extension];
            if (fpgaHeaderFactory == null)
            {
                throw new TargetInternalException("File type " + extension + " is not supported for FPGA files!");
            }


            return fpgaHeaderFactory.CreateFpgaHeader(fileNameWithExtension, headerStream);
        }


        #region private classes

        /// <summary>
        /// Handles ".tar" and ".tgz" by reading the stream as a tar archive.
        /// </summary>
        private class FpgaHeaderV2Factory : IFpgaHeaderFactory
        {
            #region IFpgaHeaderFactory Members

            public IFpgaHeader CreateFpgaHeader(string fileNameWithExtension, Stream headerStream)
            {
                // extract descriptor file
                string path = null;
                TarArchive tar = null;
                // Created before the try so it exists even if extraction fails. With XmlResolver
                // set to null, no external resources are resolved while loading.
                XmlDocument descriptorXmlDocument = new XmlDocument();
                descriptorXmlDocument.XmlResolver = null;
                try
                {
                    // A random name under the temp directory keeps extractions apart, and the
                    // finally block deletes the whole tree.
                    path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    Directory.CreateDirectory(path);
                    tar = TarArchive.CreateInputTarArchive(headerStream);
                    tar.ExtractContents(path);
                    // Only the top level of the extracted tree is searched, and only the first
                    // returned XML file is loaded. GetFiles returns full paths, so Path.Combine
                    // yields that path unchanged.
                    string[] fileNames = Directory.GetFiles(path, "*.xml");
                    if (fileNames.Length > 0)
                    {
                        descriptorXmlDocument.Load(Path.Combine(path, fileNames[0]));
                    }
                }
                catch (Exception x)
                {
                    // Failures are logged and swallowed. With an unloaded document, the values
                    // below keep their empty defaults.
                    CTLog.Instance.Log(x);
                }
                finally
                {
                    // Closing and deletion run whether or not extraction succeeded; path stays
                    // null only if building the name itself threw.
                    if (tar != null)
                    {
                        tar.CloseArchive();
                    }
                    if (path != null)
                    {
                        Directory.Delete(path, true);
                    }
                }

                // These defaults apply when the descriptor or one of its elements is missing, so
                // FpgaHeaderV2 never receives a null device-type array.
                string description = string.Empty;
                string version = string.Empty;
                string[] deviceTypes = new string[0];
                if (descriptorXmlDocument.DocumentElement != null)
                {
                    // Child elements of the root are looked up by the short names as they stand,
                    // and each missing one leaves its default.
                    XmlNode descriptionNode = descriptorXmlDocument.DocumentElement.SelectSingleNode("D");
                    if (descriptionNode != null)
                    {
                        description = descriptionNode.InnerText;
                    }
                    descriptionNode = descriptorXmlDocument.DocumentElement.SelectSingleNode("V");
                    if (descriptionNode != null)
                    {
                        version = descriptionNode.InnerText;
                    }
                    descriptionNode = descriptorXmlDocument.DocumentElement.SelectSingleNode("DTS");
                    if (descriptionNode != null)
                    {
                        // Each DT element under DTS becomes one entry, in document order: three DT
                        // elements give an array of length 3.
                        XmlNodeList deviceTypeNodes = descriptionNode.SelectNodes("DT");
                        deviceTypes = new string[deviceTypeNodes.Count];
                        int i = 0;
                        foreach (XmlNode deviceTypeNode in deviceTypeNodes)
                        {
                            deviceTypes[i] = deviceTypeNode.InnerText;
                            i++;
                        }
                    }
                }
                return new FpgaHeaderV2(fileNameWithExtension, description, version, deviceTypes);
            }

            #endregion
        }

        /// <summary>
        /// Handles ".fpf" and ".fpz" by reading a fixed-width text header from the start of the
        /// stream.
        /// </summary>
        private class FpgaHeaderV1Factory : IFpgaHeaderFactory
        {
            #region IFpgaHeaderFactory Members

            public IFpgaHeader CreateFpgaHeader(string fileNameWithExtension, Stream headerStream)
            {
                // Read FPGA header
                char[] headerCharArray = new char[50];
                try
                {
                    using (StreamReader headerReader = new StreamReader(headerStream))
                    {
                        // Read may return fewer than 50 characters, and unfilled slots keep the
                        // null character. Disposing the reader also closes headerStream. Read
                        // errors are rethrown as TargetException, not logged.
                        headerReader.Read(headerCharArray, 0, 50);
                    }
                }
                catch (Exception x)
                {
                    throw new TargetException("Unable to read FPGA fileNameWithExtension header", x);
                }

                string header = new string(headerCharArray);

                // Extract header data
                string description = header.Substring(0, 40);
                // Description is characters 0 to 39 and version is characters 41 to 47, with
                // character 40 skipped. Any padding in those ranges is kept.
                string version = header.Substring(41, 7);

                return new FpgaHeaderV1(fileNameWithExtension, description, version);
            }

            #endregion
        }

        #endregion
    }

    internal class FpgaHeaderV2 : AbstractFpgaHeader
    {
        private readonly string[] _deviceTypes;

        /// <summary>
        /// A null array is rejected. The factory passes an empty array when the descriptor lists no
        /// device types.
        /// </summary>
        public FpgaHeaderV2(string fileNameWithExtension, string description, string version, string[] deviceTypes)
            : base(fileNameWithExtension, description, version)
        {
            if (deviceTypes == null)
            {
                throw new ArgumentNullException("deviceTypes");
            }

            _deviceTypes = deviceTypes;
        }

        public override bool Validate(IPecTargetAccess pecTargetAccess, int linkNumber,
                                      IWritableMessagesContainer messagesContainer)
        {
            if (pecTargetAccess == null)
            {
                messagesContainer.AddErrorMessage("PEC controller is not accessible.");
                return false;
            }

            PecDeviceType pecDeviceType;
            var comparer = new PecReleaseVersionComparer();

            if (comparer.Compare(pecTargetAccess.Release, "5.0.3.0") < 0)
            {
                messagesContainer.AddErrorMessage("Release \"" + pecTargetAccess.Release + "\" does not support FPGA archive.");
                return false;
            }
            if (linkNumber == -1)
            {
                // A failed device-type query is not an error: a warning is added and true is
                // returned, so the archive is still accepted.
                try
                {
                    pecDeviceType = pecTargetAccess.GetDeviceType();
                }
                catch (NotImplementedException ex)
                {
                    messagesContainer.AddWarningMessage("Cannot get device type of controller: " + ex.Message);
                    return true;
                }
                catch (TargetException ex)
                {
                    messagesContainer.AddWarningMessage("Cannot get device type of controller: " + ex.Message);
                    return true;
                }
            }
            else
            {
                try
                {
                    pecDeviceType = pecTargetAccess.GetDeviceTypeOfIo(linkNumber);
                }
                catch (NotImplementedException)
                {
                    // For an IO link, an unimplemented query replaces the info message instead of
                    // adding a warning.
                    messagesContainer.OverrideInfoMessage("Cannot check the device type for an archive, however the device type will be checked during booting the controller.");
                    return true;
                }
                catch (TargetException ex)
                {
                    messagesContainer.AddWarningMessage("Cannot get the device type of IO device on link " + linkNumber + ": " + ex.Message + "\nA check will be made during the connection of the IO device.");
                    return true;
                }
            }

            // A missing or empty device type is an error only for an IO link. For the controller
            // it gives a warning, or just an info message when the target is a ZipArchiveTarget.
            if (pecDeviceType == null || pecDeviceType.DeviceType1 == null || pecDeviceType.DeviceType1.Length == 0)
            {
                if (linkNumber == -1)
                {
                    // This is an exact type comparison, so a subclass of ZipArchiveTarget takes
                    // the warning path.
                    if (pecTargetAccess.GetType() == typeof(ZipArchiveTarget))
                    {
                        messagesContainer.OverrideInfoMessage("Cannot check the device type for an archive, however the device type will be checked during booting the controller.");
                    }
                    else
                    {
                        messagesContainer.AddWarningMessage("PEC controller has no device type.");
                    }
                    return true;
                }
                else
                {
                    messagesContainer.AddErrorMessage("IO device on link " + linkNumber + " has no device type.");
                    return false;
                }
            }

            // An archive that lists no device types cannot be checked, so it is accepted with a
            // warning.
            if (_deviceTypes == null ||_deviceTypes.Length == 0)
            {
                messagesContainer.AddWarningMessage("No device types found for FPGA \"" + FileNameWithExtension + "\".");
                return true;
            }

            // Wraps the archive's device types as CompatibleDeviceTypes of a PecDeviceType, so the
            // device's own CheckValidity can compare against them.
            PecDeviceType compatibleDeviceType = new PecDeviceType { CompatibleDeviceTypes = _deviceTypes };
            string compatibleDeviceTypesAvailableOnPEC = null;
            string actualCompatibleDeviceType = null;

            if (!pecDeviceType.CheckValidity(compatibleDeviceType, ref compatibleDeviceTypesAvailableOnPEC, ref actualCompatibleDeviceType))
            {
                if (linkNumber == -1)
                {
                    messagesContainer.AddErrorMessage("FPGA \"" + FileNameWithExtension + "\" is not compatible with controller.");
                }
                else
                {
                    messagesContainer.AddErrorMessage("FPGA \"" + FileNameWithExtension + "\" is not compatible with IO device on link " + linkNumber + ".");
                }
                return false;
            }

            return true;
        }
    }
}
