/*
 * Gives access to a controller target over three channels: FTP through FtpWrapper for transfers
 * and listings, telnet through a fresh TelnetWrapper per call, and an optional SOAP client. Open
 * must run first. It creates the FTP wrapper, queries the controller type and reads release
 * information, and unless in FTP-only mode it also checks the release and probes for a SOAP
 * client. Many operations prefer SOAP when that probe succeeded and fall back to telnet otherwise,
 * while some throw NotImplementedException without SOAP. File queries such as IsFile and
 * GetFileSize are answered by listing the parent directory and parsing it with FtpFileList.
 */
using System;
using System.IO;
using System.Linq;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.ObriRo;
using LansaLin.DA.PecSoap;
using LansaLin.DA.PecTelnet;

namespace LansaLin.DA.PeldaTra
{
    public class FtpPecTarget : AbstractPecTarget
    {
        /// <summary>
        /// Serialises all telnet sessions of this instance so only one runs at a time.
        /// </summary>
        private readonly object _telnetLock = new object();
        /// <summary>
        /// Null until Open and again after Dispose. ListDirectoriesPrivate checks for null, but the
        /// stream, working-directory and RemoveFile methods use the field directly, so Open must
        /// come first.
        /// </summary>
        private ObriRo.FtpWrapper _ftpWrapper;
        /// <summary>
        /// Stays null unless Open's probe call succeeded; null is what routes operations to telnet
        /// or to NotImplementedException.
        /// </summary>
        private IPecSoapClient _soapClient;
        /// <summary>
        /// When true, Open tolerates failed release reads and returns before the release check and
        /// SOAP setup.
        /// </summary>
        private readonly bool _ftpOnly;
        private readonly bool _ftpKeepAlive;
        private readonly string _ipAddress;
        private readonly string _username;
        private readonly string _password;

        public FtpPecTarget(string ip, string user, string pw, bool ftpOnly)
            : base("")
        {
            this._ipAddress = ip;
            this._username = user;
            this._password = pw;
            this._ftpOnly = ftpOnly;
            // Keep-alive is always requested for the FTP connection.
            this._ftpKeepAlive = true;
        }

        #region - PecTarget access -

        public override void Open()
        {
            try
            {
                // Repeated Open calls reuse the existing wrapper.
                if (_ftpWrapper == null)
                {
                    _ftpWrapper = new FtpWrapper(_ipAddress, _username, _password, _ftpKeepAlive);
                }
            }
            catch (Exception ex)
            {
                throw new LansaLin.DA.TargetAccessException.TargetInternalException("Internal error", ex);
            }
            // Runs before the release reads. On the first Open _soapClient is still null, so this
            // query goes through telnet.
            ControllerType = GetControllerType();

            try
            {
                ReleaseWithRevision = this.ReadReleaseFile();
            }
            catch (Exception)
            {
                // In FTP-only mode a failed read is ignored and the property keeps its previous
                // value; otherwise the original exception propagates unchanged.
                if (!_ftpOnly)
                {
                    throw;
                }
            }

            try
            {
                this.ReleaseInfo = this.ReadMatlabSimulinkRelease();
            }
            catch (Exception)
            {
                if (!_ftpOnly)
                {
                    throw;
                }
            }

            if (_ftpOnly)
            {
                return;
            }

            // A repeated Open still runs the release check but keeps an existing SOAP client.
            this.CheckSupportedRelease();
            if (_soapClient != null)
            {
                return;
            }
            try
            {
                // The factory receives MajorRelease. The GetControllerType call is only a probe,
                // and the client is stored only if the probe returns.
                var soapClient = CreateSoapClient();
                soapClient.GetControllerType();

                _soapClient = soapClient;
            }
            catch (LansaLin.DA.TargetAccessException.TargetNotAvailableException) { }
        }
        

        private IPecSoapClient CreateSoapClient()
        {
            return PecSoapClientFactory.CreatePecSoapClient(_ipAddress, this.MajorRelease);
        }

        public override void Save()
        {
        }

        /// <summary>
        /// Only drops the references, so a later Open builds a new FTP wrapper and probes SOAP
        /// again.
        /// </summary>
        public override void Dispose()
        {
            this._soapClient = null;
            this._ftpWrapper = null;
        }

        public override void CreateDirectory(string directoryName)
        {
            // With SOAP the path is passed unchanged. A failure whose message contains "Unable to
            // make directory" is ignored, and any other internal error propagates.
            if (_soapClient != null)
            {
                try
                {
                    _soapClient.CreateDirectory(directoryName);
                }
                catch (LansaLin.DA.TargetAccessException.TargetInternalException exception)
                {
                    if (!exception.Message.Contains("Unable to make directory"))
                    {
                        throw;
                    }
                }
                return;
            }
            try
            {
                // The telnet path is normalised to forward slashes with a leading slash, e.g.
                // "data\logs" becomes "/data/logs". Internal errors on this path are swallowed.
                directoryName = directoryName.Replace(@"\", "/");

                if (!directoryName.StartsWith("/"))
                {
                    directoryName = directoryName.Insert(0, "/");
                }

                this.UseTelnet(telnet => telnet.CreateDirs(new[] { directoryName }));
            }
            catch (LansaLin.DA.TargetAccessException.TargetInternalException)
            {
            }
        }

        internal override long GetFileSize(string file)
        {
            // The size comes from listing the parent directory, so each call costs a full listing;
            // a missing entry throws TargetFileNotAvailableException.
            FileStruct myFileStruct = GetFileStruct(file);

            return myFileStruct.FileSize;
        }

        internal override Stream GetRawStreamForReading(string file)
        {
            return _ftpWrapper.GetStreamForReading(file);
        }

        protected override string GetCurrentWorkingDirectory()
        {
            return _ftpWrapper.GetCurrentWorkingDirectory();
        }

        internal override Stream GetRawStreamForWriting(string file)
        {
            return _ftpWrapper.GetStreamForWriting(file);
        }

        public override bool IsDirectory(string dir)
        {
            // An existing file answers false at once; otherwise a successful listing of the path
            // counts as a directory. Only the file-not-available exception maps to false, and
            // other failures propagate.
            try
            {
                if (this.IsFile(dir))
                {
                    return false;
                }
                this.ListDirectoriesPrivate(dir);
                return true;
            }
            catch (LansaLin.DA.TargetAccessException.TargetFileNotAvailableException)
            {
                return false;
            }
        }

        public override bool IsFile(string file)
        {
            // Target-unavailable and internal errors are rethrown, while an exception of any other
            // type, raised by the listing or the lookup, yields false.
            try
            {
                FileStruct myFileStruct = GetFileStruct(file);

                return (!myFileStruct.IsDirectory);
            }
            catch (LansaLin.DA.TargetAccessException.TargetNotAvailableException)
            {
                throw;
            }
            catch (LansaLin.DA.TargetAccessException.TargetInternalException)
            {
                throw;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override string[] ListDirectories(string dir)
        {
            // Keeps only entries flagged as directories and returns their bare names.
            FileStruct[] files = ListDirectoriesPrivate(dir);
            return files.Where(f => f.IsDirectory).Select(fileStruct => fileStruct.Name).ToArray();
        }

        public override string[] ListFiles(string dir)
        {
            if (dir == null) throw new ArgumentNullException("dir");

            // A trailing separator is added before listing, e.g. "/app" becomes "/app/";
            // ListDirectories passes its path unchanged.
            if (!dir.EndsWith("/") && !dir.EndsWith("\\"))
            {
                dir += "/";
            }

            FileStruct[] files = ListDirectoriesPrivate(dir);
            return files.Where(f => !f.IsDirectory).Select(fileStruct => fileStruct.Name).ToArray();
        }

        internal override void RemoveDirectory(string dir)
        {
            throw new NotImplementedException();
        }

        public override void RemoveFile(string file)
        {
            _ftpWrapper.RemoveFile(file);
        }

        #endregion - PecTarget access -

        #region - private access -

        public T UseTelnet<T>(Func<TelnetWrapper, T> telnetFunc)
        {
            // Each call builds a new TelnetWrapper while holding the lock, so concurrent telnet
            // work on one target runs one call at a time.
            lock (_telnetLock)
            {
                var telnet = new TelnetWrapper(this._ipAddress);
                return telnetFunc(telnet);
            }
        }

        public void UseTelnet(Action<TelnetWrapper> telnetAction)
        {
            // Wraps the action as a function returning a dummy true, so both overloads share the
            // same locking path.
            UseTelnet(telnetClient =>
            {
                telnetAction(telnetClient);
                return true;
            });
        }
        #endregion - private access -

        public override string GetControllerType()
        {
            // Any SOAP failure, not only a missing client, falls back to telnet.
            if (_soapClient == null)
            {
                return GetControllerTypeUsingTelnet();
            }
            try
            {
                return _soapClient.GetControllerType();
            }
            catch
            {
                return GetControllerTypeUsingTelnet();
            }
        }

        private string GetControllerTypeUsingTelnet()
        {
            return UseTelnet(telnet => telnet.GetControllerType());
        }

        public override IpConfig GetIpConfig()
        {
            // Only major releases above 3 consult SOAP. A missing client or a SOAP failure falls
            // back to ReadIpConfig.
            if (this.MajorRelease > 3)
            {
                try
                {
                    return _soapClient != null ? _soapClient.GetIpConfig() : ReadIpConfig();
                }
                catch (Exception)
                {
                    return ReadIpConfig();
                }
            }
            return ReadIpConfig();
        }

        public void Reboot()
        {
            if (_soapClient != null)
            {
                _soapClient.Reboot();
            }
            else
            {
                this.RebootUsingTelnet();
            }
        }

        public void RebootUsingTelnet()
        {
            UseTelnet(telnet => telnet.Reboot());
        }

        public override void UpdateAndRebootIo(int linkMask)
        {
            // This and CheckUpdateStatus have no telnet path; without SOAP they throw
            // NotImplementedException.
            if (_soapClient != null)
            {
                _soapClient.UpdateAndRebootIo(linkMask);
                return;
            }
            throw new NotImplementedException();
        }

        public override PecDeviceLinkStatusEntry[] CheckUpdateStatus()
        {
            if (_soapClient != null)
            {
                return _soapClient.CheckUpdateStatus();
            }
            throw new NotImplementedException();
        }

        public DiscResourceInfo GetDiscInfo()
        {
            // Needs both a major release above 3 and a SOAP client; every other case throws
            // NotImplementedException.
            if (MajorRelease > 3)
            {
                if (_soapClient != null)
                {
                    return _soapClient.GetDiscInfo();
                }
                throw new NotImplementedException();
            }
            throw new NotImplementedException();
        }

        public override void StopApplication()
        {
            if (_soapClient != null)
            {
                _soapClient.StopApplication();
            }
            else
            {
                // Without SOAP the stop sequence is sent as one batch of commands, in the listed
                // order, over a single telnet session.
                UseTelnet(telnet => telnet.SendCommandsAtOnce(new[] { "sysSetLed(1)",
                    "CA_Stop", "semGive(startStopSem)", "ts(\"Main\")",
                    "ts(\"SCDT\")", "ts(\"FAST\")", "ts(\"SLWT\")", "AC_Stop" }));
            }
        }

        /// <summary>
        /// This method and the three after it always use telnet, whether or not a SOAP client
        /// exists.
        /// </summary>
        public override void RemoveFiles(string[] dirs)
        {
            UseTelnet(telnet => telnet.RemoveFiles(dirs));
        }

        public override void SetFileAttribs(string[,] file)
        {
            UseTelnet(telnet => telnet.SetFileAttibs(file));
        }

        public override void SetDir()
        {
            UseTelnet(telnet => telnet.SetDir());
        }

        public override void ReplaceVxImage(bool stopTasks)
        {
            UseTelnet(telnet => telnet.ReplaceVxImage(stopTasks));
        }

        /// <summary>
        /// program the FPGA using the SOAP interface
        /// </summary>
        /// <param name="fileName">full path of the file on the local PC that shall be flashed
        /// - if this parameter is null or an 
        /// empty string then no update will be done!</param>
        public void ProgramFpgaIfRequired(string fileName)
        {
            // The type check itself may go over SOAP or telnet, and the controller must report
            // exactly "PP E100/E101" for the FPGA to be programmed.
            if (string.IsNullOrEmpty(fileName) || this.GetControllerType() != "PP E100/E101")
            {
                return;
            }

            // Without a stored client, a new one is created for this call only and not kept, even
            // when Open's probe found SOAP unavailable.
            IPecSoapClient client = _soapClient ?? this.CreateSoapClient();
            client.ProgramFpga(fileName);
        }

        public override PecDeviceType GetDeviceType()
        {
            if (_soapClient != null)
            {
                return _soapClient.GetDeviceType();
            }
            throw new NotImplementedException();
        }

        public override PecDeviceType GetDeviceTypeOfIo(int iLinkNumber)
        {
            if (_soapClient != null)
            {
                return _soapClient.GetDeviceTypeOfIo(iLinkNumber);
            }
            throw new NotImplementedException();
        }

        #region - private -

        private FileStruct[] ListDirectoriesPrivate(string dir)
        {
            // Checked explicitly so an unopened or disposed target fails with a
            // TargetInternalException rather than a null dereference.
            if (_ftpWrapper == null)
            {
                throw new LansaLin.DA.TargetAccessException.TargetInternalException("FtpPecTarget.ListDirectoriesPrivate() FtpWrapper == null");
            }
            string datastring = _ftpWrapper.ListDirectory(dir);
            FileStruct[] files = FtpFileList.GetList(datastring);
            // GetList returns null only for a null listing string, which is reported as
            // file-not-available.
            if (files == null)
            {
                throw new LansaLin.DA.TargetAccessException.TargetFileNotAvailableException("Could not find " + dir);
            }
            return files;
        }

        private FileStruct GetFileStruct(string file)
        {
            // Looks the name up in the parent directory's listing with an exact, case-sensitive
            // comparison; the first match wins.
            FileStruct[] files = ListDirectoriesPrivate(Path.GetDirectoryName(file));
            foreach (FileStruct fileEntry in files)
            {
                if (fileEntry.Name == Path.GetFileName(file))
                {
                    return fileEntry;
                }
            }
            throw new LansaLin.DA.TargetAccessException.TargetFileNotAvailableException("Could not find " + file);
        }

        #endregion - private -

        /// <summary>
        /// The probed client, or null when SOAP is not in use.
        /// </summary>
        public IPecSoapClient SoapClient { get { return _soapClient; } }
    }
}
