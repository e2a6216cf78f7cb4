using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>The command-line jobs of 089 from Program.Main against the controller stand-in at 127.0.0.1.</summary>
    [Collection("StandIn")]
    public class CommandLineStandInTests
    {
        private readonly StandIn _pec;
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public CommandLineStandInTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
        }

        private string Archive(Dictionary<string, string> files) => ArchiveBuilder.Write(_dir, "archive.zip", files);

        [Fact]
        public void BackupCopiesTheFlashAndTheHardwareFileIntoTheArchive()
        {
            string zip = Path.Combine(_dir, "backup.zip");

            CommandLineTests.Run("-backup", "127.0.0.1", zip);

            using (var archive = new ZipFile(zip))
            {
                Assert.Contains("<ControllerType>PEC800</ControllerType>", new StreamReader(archive.GetInputStream(archive.GetEntry("hardware.xml"))).ReadToEnd());
                Assert.Equal("5.1.1.4/77", new StreamReader(archive.GetInputStream(archive.GetEntry("flash/sys/release.txt"))).ReadToEnd());
                Assert.Equal(ArchiveBuilder.Pec800Files().Count + 1, archive.Count);
            }
        }

        [Fact]
        public void DownloadWithRebootWritesArchiveFilesAndIpConfigurationAndReboots()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/project/app.bin"] = "new application";
            files["flash/sys/config/ipTarget1.cfg"] = "127.0.0.1:ffff0000";
            string zip = Archive(files);
            File.WriteAllText(Path.Combine(_pec.Flash, "project", "old.bin"), "old application");

            CommandLineTests.Run("-download", "127.0.0.1", zip, "-reboot", "-useipfromarchive");

            Assert.Equal("new application", _pec.Read("flash/project/app.bin"));
            Assert.Null(_pec.Read("flash/project/old.bin"));
            Assert.Equal("127.0.0.1:ffff0000", _pec.Read("flash/sys/config/ipTarget1.cfg"));
            Assert.Null(_pec.Read("flash/sys/download.token"));
            Assert.Contains("SOAP 19080 Reboot", _pec.Calls);
        }

        [Fact]
        public void BaseFirmwareDownloadOverwritesOnlyBinariesTheControllerHas()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/sys/bin/vxWorksR.out"] = "new image";
            files["flash/sys/bin/other.out"] = "not on the controller";
            files["flash/project/app.bin"] = "application";

            CommandLineTests.Run("-downloadbasefirmware", "127.0.0.1", Archive(files));

            Assert.Equal("new image", _pec.Read("flash/sys/bin/vxWorksR.out"));
            Assert.Null(_pec.Read("flash/sys/bin/other.out"));
            Assert.Null(_pec.Read("flash/project/app.bin"));
        }

        [Fact]
        public void SimulinkDownloadCopiesOnlyTheSimulinkFiles()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/project/mathworks/model.bin"] = "model";
            files["flash/sys/bin/vxWorksR.out"] = "new image";

            CommandLineTests.Run("-simulinkdownload", "127.0.0.1", Archive(files));

            Assert.Equal("model", _pec.Read("flash/project/mathworks/model.bin"));
            Assert.Equal("image", _pec.Read("flash/sys/bin/vxWorksR.out"));
        }
    }
}
