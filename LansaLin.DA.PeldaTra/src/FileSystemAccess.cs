using System.IO;
using System.Linq;
using LansaLin.DA.IpConfiguration;

namespace LansaLin.DA.PeldaTra
{
    /// <summary>
    /// A target on a local directory (an unpacked archive, a PC output folder). Paths are relative
    /// to the root directory, with '/' or '\' as separator.
    /// </summary>
    public class FileSystemAccess : AbstractPecTarget
    {
        public FileSystemAccess(string rootDir)
            : base(rootDir)
        {
        }

        public override void Open()
        {
        }

        public override void Save()
        {
        }

        public override void Dispose()
        {
        }

        public override string GetControllerType()
        {
            return ControllerType;
        }

        public override IpConfig GetIpConfig()
        {
            return ReadIpConfig();
        }

        public override void CreateDirectory(string dir)
        {
            Wrap(() => Directory.CreateDirectory(ToLocalPath(dir)));
        }

        public override void RemoveFile(string file)
        {
            Wrap(() => File.Delete(ToLocalPath(file)));
        }

        internal override void RemoveDirectory(string dir)
        {
            Wrap(() => Directory.Delete(ToLocalPath(dir), true));
        }

        public override bool IsDirectory(string dir)
        {
            return Directory.Exists(ToLocalPath(dir));
        }

        public override bool IsFile(string file)
        {
            return File.Exists(ToLocalPath(file));
        }

        public override string[] ListDirectories(string dir)
        {
            return Wrap(() => Directory.GetDirectories(ToLocalPath(dir)).Select(Path.GetFileName).ToArray());
        }

        public override string[] ListFiles(string dir)
        {
            return Wrap(() => Directory.GetFiles(ToLocalPath(dir)).Select(Path.GetFileName).ToArray());
        }

        internal override long GetFileSize(string file)
        {
            return Wrap(() => new FileInfo(ToLocalPath(file)).Length);
        }

        internal override Stream GetRawStreamForReading(string file)
        {
            return Wrap(() => (Stream) File.OpenRead(ToLocalPath(file)));
        }

        internal override Stream GetRawStreamForWriting(string file)
        {
            return Wrap(() =>
            {
                string path = ToLocalPath(file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                return (Stream) File.Create(path);
            });
        }

        protected override string GetCurrentWorkingDirectory()
        {
            return RootDir;
        }

        public override string CreateChildPath(string directory, string child)
        {
            return Path.Combine(directory, child.Replace('\\', '/').TrimStart('/'));
        }

        protected static void RecursiveResetReadOnlyAttribute(string dir)
        {
            Wrap(() =>
            {
                foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                }
            });
        }

        private string ToLocalPath(string path)
        {
            return path.StartsWith(RootDir) ? path : Path.Combine(RootDir, path.Replace('\\', '/').TrimStart('/'));
        }
    }
}
