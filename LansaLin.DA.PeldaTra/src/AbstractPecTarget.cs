using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using LansaLin.DA.IpConfiguration;
using LansaLin.DA.PecSoap;
using LansaLin.DA.PeldaTra.PecFileAccess;
using LansaLin.DA.PeldaTra.Properties;
using LansaLin.DA.PeldaTra.StreamComparers;
using LansaLin.DA.TargetAccessException;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// Common part of the controller (FTP) and archive/directory targets: release and controller
    /// information, gzip-transparent reading, copying with read-back check, IP configuration files.
    /// Subclasses supply the raw file operations.
    /// </summary>
    public abstract class AbstractPecTarget : TargetBase, IPecTargetAccess
    {
        private const int EthernetPortCount = 2;
        private string _releaseWithRevision;

        protected AbstractPecTarget(string rootDir)
        {
            RootDir = rootDir;
        }

        public string RootDir { get; private set; }
        public string Release { get; private set; }
        public int MajorRelease { get; private set; }
        public string ControllerType { get; protected set; }
        public MsReleaseInfo ReleaseInfo { get; protected set; }

        public string ReleaseWithRevision
        {
            get { return _releaseWithRevision; }
            protected set
            {
                ReleaseVersion version = ReleaseVersion.Parse(value);
                _releaseWithRevision = value;
                Release = version.Release;
                MajorRelease = version.MajorRelease;
            }
        }

        public abstract void Open();
        public abstract void Save();
        public abstract void Dispose();
        public abstract void CreateDirectory(string dir);
        public abstract void RemoveFile(string file);
        public abstract string GetControllerType();
        public abstract bool IsDirectory(string dir);
        public abstract bool IsFile(string file);
        public abstract string[] ListDirectories(string dir);
        public abstract string[] ListFiles(string dir);
        public abstract IpConfig GetIpConfig();
        internal abstract long GetFileSize(string file);
        internal abstract Stream GetRawStreamForReading(string file);
        internal abstract Stream GetRawStreamForWriting(string file);
        internal abstract void RemoveDirectory(string dir);
        protected abstract string GetCurrentWorkingDirectory();

        // Controller-only services; a target without a controller behind it does not offer them.
        public virtual void UpdateAndRebootIo(int linkMask) { throw NotSupported("UpdateAndRebootIo"); }
        public virtual PecDeviceLinkStatusEntry[] CheckUpdateStatus() { throw NotSupported("CheckUpdateStatus"); }
        public virtual PecDeviceType GetDeviceType() { throw NotSupported("GetDeviceType"); }
        public virtual PecDeviceType GetDeviceTypeOfIo(int iLinkNumber) { throw NotSupported("GetDeviceTypeOfIo"); }
        public virtual void StopApplication() { throw NotSupported("StopApplication"); }
        public virtual void RemoveFiles(string[] dirs) { throw NotSupported("RemoveFiles"); }
        public virtual void SetFileAttribs(string[,] file) { throw NotSupported("SetFileAttribs"); }
        public virtual void SetDir() { throw NotSupported("SetDir"); }
        public virtual void ReplaceVxImage(bool stopTasks) { throw NotSupported("ReplaceVxImage"); }

        private NotSupportedException NotSupported(string operation)
        {
            return new NotSupportedException(operation + " is not supported by " + GetType().Name);
        }

        public Stream GetStreamForReading(string file, out bool gzipped)
        {
            var selector = new PotentiallyGzippedStreamSelector(GetRawStreamForReading(file));
            gzipped = selector.IsRawStreamGzipped;
            return selector.DecompressedStream;
        }

        public Stream GetStreamForReading(string file)
        {
            bool gzipped;
            return GetStreamForReading(file, out gzipped);
        }

        public Stream GetStreamForWriting(string file)
        {
            return GetRawStreamForWriting(file);
        }

        public Stream GetStreamForWriting(string file, bool gzipped)
        {
            Stream raw = GetRawStreamForWriting(file);
            return gzipped ? new GZipStream(raw, CompressionMode.Compress) : raw;
        }

        /// <summary>
        /// Writes the stream's content to the target (gzipped if asked) and, if asked, reads the
        /// file back and compares it with what was written.
        /// </summary>
        public void CopyFileToTarget(Stream from, string to, bool gzipped, bool checkWrittenFile)
        {
            var content = new MemoryStream();
            Wrap(() => CopyInternally(from, content));
            content.Position = 0;
            Stream stream;
            try
            {
                stream = GetStreamForWriting(to, gzipped);
            }
            catch (TargetFileNotAvailableException)
            {
                CreateDirectory(to.Replace('\\', '/').Substring(0, Math.Max(0, to.Replace('\\', '/').LastIndexOf('/')))); // a folder the target has not yet
                stream = GetStreamForWriting(to, gzipped);
            }
            using (Stream writeStream = stream)
            {
                Wrap(() => CopyInternally(content, writeStream));
            }
            if (!checkWrittenFile)
            {
                return;
            }
            var written = new MemoryStream();
            using (Stream readStream = gzipped ? GetStreamForReading(to) : GetRawStreamForReading(to)) // read back as written
            {
                Wrap(() => CopyInternally(readStream, written));
            }
            content.Position = 0;
            written.Position = 0;
            new OptimisticStreamComparer().Compare(content, written);
        }

        public void CopyFileFromTarget(string from, Stream to, bool gunzipped)
        {
            using (Stream readStream = gunzipped ? GetStreamForReading(from) : GetRawStreamForReading(from))
            {
                Wrap(() => CopyInternally(readStream, to));
            }
        }

        protected static void CopyInternally(Stream from, Stream to)
        {
            from.CopyTo(to);
        }

        public string[] ListFiles(string dir, string extension)
        {
            return ListFiles(dir).Where(file => file.EndsWith(extension, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public uint GetDirectorySize(string dir, bool recursive)
        {
            uint size = 0;
            foreach (string file in ListFiles(dir))
            {
                size += (uint) GetFileSize(CreateChildPath(dir, file));
            }
            if (recursive)
            {
                foreach (string subDirectory in ListDirectories(dir))
                {
                    size += GetDirectorySize(CreateChildPath(dir, subDirectory), true);
                }
            }
            return size;
        }

        public void EmptyDirectory(string directory)
        {
            foreach (string file in ListFiles(directory))
            {
                RemoveFile(CreateChildPath(directory, file));
            }
        }

        public virtual string CreateChildPath(string directory, string child)
        {
            if (string.IsNullOrEmpty(directory))
            {
                return child;
            }
            return directory.TrimEnd('/', '\\') + "/" + child.TrimStart('/', '\\');
        }

        public bool IsCurrentWorkingDirectoryOnHost()
        {
            return GetCurrentWorkingDirectory().StartsWith("host", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The flash filesystem, told by the VxWorks image it boots: "vxWorksR.out" on a
        /// Reliance filesystem, "vxWorks.out"/"vxWorks.img" on DOS-FS.
        /// </summary>
        public Filesystem GetFilesystem()
        {
            if (IsFile("flash/sys/bin/vxWorksR.out"))
            {
                return Filesystem.RelianceFs;
            }
            if (IsFile("flash/sys/bin/vxWorks.out") || IsFile("flash/sys/bin/vxWorks.img"))
            {
                return Filesystem.DosFs;
            }
            return Filesystem.Unknown;
        }

        /// <summary>The ipTarget files of the ports and the gateway file, relative to flash/sys/config.</summary>
        public IEnumerable<string> GetEthernetConfigurationFiles()
        {
            string ipTargetFile = Settings.Default.GenericIpTargetFile;
            for (int port = 1; port <= EthernetPortCount; port++)
            {
                yield return Path.GetFileNameWithoutExtension(ipTargetFile) + port + Path.GetExtension(ipTargetFile);
            }
            yield return Path.GetFileName(Settings.Default.GatewayFile);
        }

        /// <summary>The release ("major.minor.patch[.build][/revision]") from the release file.</summary>
        protected string ReadReleaseFile()
        {
            using (var reader = new StreamReader(GetStreamForReading(Settings.Default.ReleaseFile)))
            {
                return Wrap(() => reader.ReadToEnd().Trim().TrimEnd('\0'));
            }
        }

        /// <summary>
        /// The Matlab/Simulink application's name and release (Software/MSApp @Description,
        /// @Version); Undefined when the target has no such file.
        /// </summary>
        protected MsReleaseInfo ReadMatlabSimulinkRelease()
        {
            var document = new XmlDocument { XmlResolver = null };
            try
            {
                using (Stream stream = GetStreamForReading(Settings.Default.MsReleaseFile))
                {
                    Wrap(() => document.Load(stream));
                }
            }
            catch (TargetFileNotAvailableException)
            {
                return MsReleaseInfo.Undefined;
            }
            XmlNode msApp = document.SelectSingleNode("//Software/MSApp");
            if (msApp == null || msApp.Attributes["Description"] == null || msApp.Attributes["Version"] == null)
            {
                throw new TargetInternalException(Settings.Default.MsReleaseFile + " is not properly formatted");
            }
            return new MsReleaseInfo { Description = msApp.Attributes["Description"].Value, Release = msApp.Attributes["Version"].Value };
        }

        /// <summary>Releases before 3 are not handled by this access layer.</summary>
        protected void CheckSupportedRelease()
        {
            if (MajorRelease < 3)
            {
                throw new TargetException("Release " + ReleaseWithRevision + " is not supported");
            }
        }

        protected IpConfig ReadIpConfig()
        {
            PecFileAccessV1 fileAccess = CreatePecFileAccess();
            var ports = new List<IpPortConfig>();
            for (int port = 1; port <= EthernetPortCount; port++)
            {
                IpFile ipFile = fileAccess.ReadIpFile(this, port);
                if (!string.IsNullOrEmpty(ipFile.IpAddr))
                {
                    ports.Add(new IpPortConfig(port, ipFile.IpAddr, ipFile.Netmask, fileAccess.ReadMacFile(this, port)));
                }
            }
            return new IpConfig(ports.ToArray(), new IpGatewayConfig(fileAccess.ReadIpGatewayFile(this).IpAddr));
        }

        public void WriteIpConfig(IpConfig ipConfig)
        {
            PecFileAccessV1 fileAccess = CreatePecFileAccess();
            foreach (IpPortConfig portConfig in ipConfig.IpPortConfig ?? new IpPortConfig[0])
            {
                fileAccess.WriteIpFile(this, portConfig.Port, portConfig);
            }
            if (ipConfig.IpGatewayConfig != null)
            {
                fileAccess.WriteIpGatewayFile(this, ipConfig.IpGatewayConfig);
            }
        }

        private static PecFileAccessV1 CreatePecFileAccess()
        {
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Settings.Default.GatewayTemplateFileV1.Replace('\\', Path.DirectorySeparatorChar));
            return new PecFileAccessV1(Wrap(() => File.ReadAllText(template)));
        }
    }
}
