using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LansaLin.DA.PeldaTra;
using LansaLin.DA.TargetAccessException;
using Xunit;

namespace ControllerAccess.Tests
{
    public class ArchiveTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ArchiveTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private static void Put(IPecTargetAccess target, string file, string text, bool gzipped)
        {
            target.CopyFileToTarget(new MemoryStream(Encoding.UTF8.GetBytes(text)), file, gzipped, true);
        }

        [Fact]
        public void BackupArchiveIsSavedAndOpensWithControllerReleaseAndFiles()
        {
            string zip = Path.Combine(_dir, "backup.zip");
            using (var backup = new ZipArchiveTarget(zip, true))
            {
                backup.Open();
                Put(backup, "hardware.xml", "<HardwareFile><ControllerType>PEC800</ControllerType></HardwareFile>", false);
                Put(backup, "flash/sys/release.txt", "5.1.1.4/2345", false);
                Put(backup, "flash/project/MSVersion.xml", "<MSVersion><Software><MSApp Description=\"Traction\" Version=\"1.2\"/></Software></MSVersion>", false);
                Put(backup, "flash/sys/config/DeviceTypeFile.xml", "<DeviceTypes><DeviceType>PEC800-A</DeviceType><DeviceType>PEC800-?</DeviceType></DeviceTypes>", true);
                Put(backup, "flash/sys/bin/vxWorksR.out", "image", false);
                backup.Save();
            }

            using (var archive = new ZipArchiveTarget(zip, false))
            {
                archive.Open();
                Assert.Equal("PEC800", archive.ControllerType);
                Assert.Equal("5.1.1.4", archive.Release);
                Assert.Equal(5, archive.MajorRelease);
                Assert.Equal("Traction", archive.ReleaseInfo.Description);
                Assert.Equal("1.2", archive.ReleaseInfo.Release);
                Assert.Equal(Filesystem.RelianceFs, archive.GetFilesystem());
                Assert.Equal(new[] { "PEC800-A", "PEC800-?" }, archive.GetDeviceType().CompatibleDeviceTypes);
                bool gzipped;
                using (var reader = new StreamReader(archive.GetStreamForReading("flash\\sys\\config\\DeviceTypeFile.xml", out gzipped)))
                {
                    Assert.StartsWith("<DeviceTypes>", reader.ReadToEnd());
                }
                Assert.True(gzipped);
            }
        }

        [Fact]
        public void ArchiveEntryOutsideTheArchiveRootIsRejected()
        {
            string zip = Path.Combine(_dir, "evil.zip");
            using (var output = new ZipOutputStream(File.Create(zip)))
            {
                output.PutNextEntry(new ZipEntry("../../evil.txt"));
                output.Write(new byte[] { 1 }, 0, 1);
            }

            using (var archive = new ZipArchiveTarget(zip, false))
            {
                var exception = Assert.Throws<TargetInternalException>(() => archive.Open());
                Assert.IsType<TargetException>(exception.InnerException);
            }
        }

        [Fact]
        public void ArchiveWithoutHardwareFileHasNoControllerType()
        {
            string zip = Path.Combine(_dir, "nohw.zip");
            using (var backup = new ZipArchiveTarget(zip, true))
            {
                Put(backup, "flash/sys/release.txt", "4.1.1", false);
                backup.Save();
            }

            using (var archive = new ZipArchiveTarget(zip, false))
            {
                Assert.Throws<TargetFileNotAvailableException>(() => archive.Open());
            }
        }

        [Fact]
        public void IpConfigurationFilesAreReadAndWritten()
        {
            var target = new FileSystemAccess(_dir);
            Put(target, "flash/sys/config/ipTarget1.cfg", "10.0.0.5:ffffff00", false);
            Put(target, "flash/sys/config/mac1.cfg", "00:11:22:33:44:55\0", false);

            var config = target.GetIpConfig();
            Assert.Single(config.IpPortConfig);
            Assert.Equal("10.0.0.5", config.IpPortConfig[0].IpAddr);
            Assert.Equal("255.255.255.0", config.IpPortConfig[0].Netmask);
            Assert.Equal("00:11:22:33:44:55", config.IpPortConfig[0].MacAddr);
            Assert.Equal("", config.IpGatewayConfig.IpAddr);

            config.IpPortConfig[0].Netmask = "255.255.0.0";
            config.IpGatewayConfig.IpAddr = "10.0.0.1";
            target.WriteIpConfig(config);

            Assert.Equal("10.0.0.5:ffff0000", File.ReadAllText(Path.Combine(_dir, "flash/sys/config/ipTarget1.cfg")));
            Assert.Equal("10.0.0.1", target.GetIpConfig().IpGatewayConfig.IpAddr);
        }

        [Fact]
        public void EmptyGzippedFileReadsBackEmpty()
        {
            var target = new FileSystemAccess(_dir);
            Directory.CreateDirectory(Path.Combine(_dir, "flash/sys/config"));
            File.WriteAllBytes(Path.Combine(_dir, "flash/sys/config/empty.txt"), new byte[] { 0x1f, 0x8b, 8, 0, 0, 0, 0, 0, 0, 3, 3, 0, 0, 0, 0, 0, 0, 0, 0, 0 }); // gzip of nothing

            bool gzipped;
            using (var reader = new StreamReader(target.GetStreamForReading("flash/sys/config/empty.txt", out gzipped)))
            {
                Assert.Equal("", reader.ReadToEnd());
            }
            Assert.True(gzipped);
        }

        [Fact]
        public void ReleasesAreOrderedNumberByNumber()
        {
            var comparer = new PecReleaseVersionComparer();
            Assert.Equal(0, comparer.Compare("5.0.3", "5.0.3.0"));
            Assert.True(comparer.Compare("5.1.1.4", "5.0.3") > 0);
            Assert.True(comparer.Compare("4.10.0", "4.9.1") > 0);
        }
    }
}
