/*
 * Reads and writes network configuration files on a target through IPecTargetAccess. These are
 * per-port IP files holding "address:hexmask", per-port MAC files and a gateway XML file. Per-port
 * file names come from configured base names with the port number inserted before the extension.
 * Common converts any exception into a TargetInternalException, and ReadFromFile also turns a
 * missing file into a default value. Netmasks are stored on the target as eight hex digits and
 * exposed as dotted decimal, and ConvertNetmaskToDec and ConvertNetmaskToHex convert between the
 * two forms.
 */
using System;
using System.Text;
using System.Xml;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra.PecFileAccess
{
    class PecFileAccessV1 : IPecFileAccess
    {
        private readonly string _ipTargetCfgFilename = Properties.Settings.Default.GenericIpTargetFile;
        private readonly string _macCfgFilename = Properties.Settings.Default.GenericMacFile;
        protected readonly string IpGatewayXmlFilename = Properties.Settings.Default.GatewayFile;
        /// <summary>
        /// Selects the element whose children are command entries; the gateway is the Arg1
        /// attribute of an entry whose Routine attribute is hostAdd.
        /// </summary>
        private const string IpGatewayXPath = @"//Configuration/Commands";
        private const string IpGatewayRoutineAttribute = "Routine";
        private const string IpGatewayRoutineValue = "hostAdd";
        private const string IpGatewayAddressAttribute = "Arg1";



        /// <summary>
        /// XML text used to create the gateway file when the target does not have one yet.
        /// </summary>
        protected string IpGatewayXmlFileTemplate { get; private set; }

        public PecFileAccessV1(string ipGatewayXmlTemplate)
        {
            // Rejected up front because WriteIpGatewayFile would otherwise seed a new gateway file
            // with this text.
            if (string.IsNullOrWhiteSpace(ipGatewayXmlTemplate))
            {
                throw new ArgumentException("Template file cannot be empty");
            }

            this.IpGatewayXmlFileTemplate = ipGatewayXmlTemplate;
        }

        private static T Common<T>(Func<T> specificAction, string alternativeExceptionMessage = null)
        {
            try
            {
                return specificAction();
            }
            catch (Exception ex)
            {
                // A TargetInternalException thrown inside the action is wrapped again, so the
                // caller sees the generic or alternative message with the specific one as the
                // inner exception.
                throw new TargetInternalException(alternativeExceptionMessage ?? "Internal exception", ex);
            }
        }

        private static T ReadFromFile<T>(Func<T> specificAction, T returnValueIfFileDoesNotExist)
        {
            return Common(() =>
            {
                // Only a missing-file exception becomes the default value. It is caught inside
                // Common, so it is never wrapped.
                try
                {
                    return specificAction();
                }
                catch (TargetFileNotAvailableException)
                {
                    return returnValueIfFileDoesNotExist;
                }
            });
        }

        private static void Common(Action specificAction, string alternativeExceptionMessage = null)
        {
            Common(() =>
            {
                specificAction();
                return true;
            }, alternativeExceptionMessage);
        }

        private string GetIpTargetFilename(int port)
        {
            return Common(() => EvaluatePath(port, this._ipTargetCfgFilename));
        }

        private string GetMacFilename(int port)
        {
            return Common(() => EvaluatePath(port, this._macCfgFilename));
        }

        /// <summary>
        /// Inserts the port before the extension: base name "ip.cfg" in directory "cfg" with port 2
        /// gives "ip2.cfg" inside "cfg".
        /// </summary>
        private static string EvaluatePath(int port, string fileName)
        {
            var directory = System.IO.Path.GetDirectoryName(fileName);
            var filename = System.IO.Path.GetFileNameWithoutExtension(fileName);
            var extension = System.IO.Path.GetExtension(fileName);
            
            filename = string.Format("{0}{1}{2}", filename, port, extension);
            return System.IO.Path.Combine(directory, filename);
        }

        protected string GetGatewayFilename()
        {
            return this.IpGatewayXmlFilename;
        }

        public IpFile ReadIpFile(IPecTargetAccess pecTargetAccess, int port)
        {
            // A missing file yields an IpFile with two empty strings; other failures surface as
            // TargetInternalException.
            return ReadFromFile(() =>
            {
                var filename = this.GetIpTargetFilename(port);
                // The content is trimmed, stripped of trailing NUL characters, lowercased and
                // split at ':'. Anything other than exactly two parts, such as a missing or a
                // second colon, is a format error.
                var linesOfFile = new TargetAccessTextOperations(pecTargetAccess).ReadText((filename)).Trim().TrimEnd('\0').ToLower().Split(':');
                if (linesOfFile.Length != 2)
                {
                    throw new TargetInternalException(filename + " is not properly formatted");
                }
                var ipFileContent = new IpFile(linesOfFile[0], ConvertNetmaskToDec(linesOfFile[1]));
                return ipFileContent;
            }, new IpFile("", ""));
        }


        public string ReadMacFile(IPecTargetAccess pecTargetAccess, int port)
        {
            // A missing MAC file yields an empty string.
            return ReadFromFile(() =>
            {
                var filename = this.GetMacFilename(port);
                return new TargetAccessTextOperations(pecTargetAccess).ReadText(filename).Trim().TrimEnd('\0').ToLower();
            }, string.Empty);
        }


        public virtual IpGatewayFile ReadIpGatewayFile(IPecTargetAccess pecTargetAccess)
        {
            var filename = this.GetGatewayFilename();

            // The existence check runs outside Common, so its exceptions reach the caller
            // unwrapped; a missing file gives an empty gateway.
            if (!pecTargetAccess.IsFile(filename))
            {
                return new IpGatewayFile(string.Empty);
            }

            return Common(() =>
            {
                string ipGateway = null;

                bool isWindowsLineFeed;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                new TargetAccessTextOperations(pecTargetAccess).LoadXmlDocument(filename, doc, out isWindowsLineFeed);

                var root = doc.DocumentElement;
                XmlNode cmdNode = root.SelectSingleNode(IpGatewayXPath);
                // Every child whose Routine is hostAdd is visited, and the last one's Arg1 wins;
                // with none, the gateway is null. A child lacking either attribute throws, which
                // is reported as a formatting error.
                foreach (XmlNode childNode in cmdNode.ChildNodes)
                {
                    if (childNode.Attributes[(IpGatewayRoutineAttribute)].InnerXml ==  (IpGatewayRoutineValue))
                    {
                        ipGateway = childNode.Attributes[(IpGatewayAddressAttribute)].InnerXml;
                    }
                }

                return new IpGatewayFile(ipGateway);
            }, filename + " is not properly formatted");
        }

        public void WriteIpFile(IPecTargetAccess pecTargetAccess, int port, IpPortConfig ipPortConfig)
        {
            var filename = this.GetIpTargetFilename(port);
            var stringToWrite = ipPortConfig.IpAddr + ":" + ConvertNetmaskToHex(ipPortConfig.Netmask).ToLower();

            new TargetAccessTextOperations(pecTargetAccess).CreateTextFile((filename), (stringToWrite), false);
        }

        public virtual void WriteIpGatewayFile(IPecTargetAccess pecTargetAccess, IpGatewayConfig ipGatewayConfig)
        {
            var filename = this.GetGatewayFilename();

            Common(() =>
            {
                // A missing gateway file is first created from the template. Its UTF-8 bytes go
                // into a memory stream, which is rewound to the start so the copy sends the whole
                // template.
                if (!pecTargetAccess.IsFile(filename))
                {
                    using (var templateStream = new System.IO.MemoryStream())
                    {
                        /* Write template to file */
                        var templateBuffer = Encoding.UTF8.GetBytes(this.IpGatewayXmlFileTemplate);
                        templateStream.Write(templateBuffer, 0, templateBuffer.Length);
                        templateStream.Seek(0, System.IO.SeekOrigin.Begin);

                        pecTargetAccess.CopyFileToTarget(templateStream, this.IpGatewayXmlFilename, false, true);
                    }
                }
                
                bool isWindowsLineFeed;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                TargetAccessTextOperations textOperations = new TargetAccessTextOperations(pecTargetAccess);
                // The load reports whether the file used Windows line endings, and the save passes
                // that flag back, so the file keeps its line-ending style.
                textOperations.LoadXmlDocument((filename), (doc), out isWindowsLineFeed);
                
                var root = doc.DocumentElement;
                XmlNode cmdNode = root.SelectSingleNode(IpGatewayXPath);
                // Every hostAdd entry receives the new address, not just the first.
                foreach (XmlNode childNode in cmdNode.ChildNodes)
                {
                    if (childNode.Attributes[(IpGatewayRoutineAttribute)].InnerXml ==  (IpGatewayRoutineValue))
                    {
                        childNode.Attributes[(IpGatewayAddressAttribute)].InnerXml = ipGatewayConfig.IpAddr;
                    }
                }
                textOperations.SaveXmlDocument((filename), (doc), isWindowsLineFeed);
            }, filename + " is not properly formatted");
        }

        private static string ConvertNetmaskToDec(string hexString)
        {
            // The length is checked before Common, so this error is not re-wrapped here; an
            // eight-character string with non-hex characters fails inside Common instead.
            if (hexString.Length != 8)
            {
                throw new TargetInternalException(hexString + " is not properly formatted");
            }

            return Common<string>(() => 
            {
                string decString = "";
                // Each pair of hex digits becomes one decimal byte followed by a dot, e.g.
                // "ffff0000" gives "255.255.0.0." before the trailing dot is removed.
                for (int stringPointer = 0; stringPointer < hexString.Length; stringPointer += 2)
                {
                    decString += Convert.ToByte(hexString.Substring(stringPointer, 2), 16).ToString();
                    decString += ".";
                }

                return decString.Remove(decString.Length - 1, 1);
            });
        }

        private static string ConvertNetmaskToHex(string decString)
        {
            return Common<string>(() =>
            {
                var chunks = decString.Split('.');

                // Exactly four parts are required. This error is raised inside Common, so it
                // arrives wrapped in a second TargetInternalException.
                if (chunks.Length != 4)
                {
                    throw new TargetInternalException(decString + " is not properly formatted");
                }

                string hexString = string.Empty;
                foreach (var byteString in chunks)
                {
                    Byte thisByte = Byte.Parse(byteString);
                    string byteHexString = thisByte.ToString("x2");
                    hexString += byteHexString;
                }

                return hexString;
            });
        }
    }
}
