using System;
using System.IO;
using System.Linq;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.TargetConfigurationElements;
using Xunit;

namespace Configurator.Tests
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

        [Fact]
        public void ArchiveIsReadAndItsConfigurationWrittenBack()
        {
            var zip = ArchiveBuilder.Write(_dir, "pec800.zip", ArchiveBuilder.Pec800Files());

            using (var archive = PecTargetFactory.CreateZipPecTarget(zip))
            {
                archive.Open();
                archive.ReadConfig();
                Assert.Equal("PEC800", archive.TargetAccess.ControllerType);
                Assert.Equal("5.1.1.4", archive.TargetAccess.Release);
                var configuration = archive.Configuration;
                Assert.Null(configuration.ErrorMessage);
                Assert.False(configuration.HasChanged);
                Assert.Equal(new[] { "FPGA", "FPGA_PM", "FPGA_REMOTE", "FPGA_IO", "SYS", "CIT", "MVB" }, configuration.Components.Select(c => c.Name.Value).ToArray());
                Assert.Contains(configuration.Commands, c => c.Descr.Value == "Device address" && c.Component.Value == "MVB");
                Assert.Equal("Demo", configuration.FeatureListsConfiguration.Descriptors.Single().List.Name);
                var port = configuration.IpConfiguration.IpConfig.IpPortConfig.Single();
                Assert.Equal("192.168.1.10", port.IpAddr);
                Assert.Equal("255.255.255.0", port.Netmask);
                var fpgaHeader = configuration.FpgaConfiguration.Files["/flash/sys/config/io.fpf"].FpgaHeader;
                Assert.Equal("IO link FPGA", fpgaHeader.Description.Trim());
                Assert.Equal("1.2.3.4", fpgaHeader.Version);

                var acInit = configuration.Commands.Single(c => c.Routine.Value == "AC_Init");
                var maxCyclicLoad = (ArgInt)acInit.Arg[0].Item;
                Assert.Equal(80, maxCyclicLoad.Value.Value);
                maxCyclicLoad.Value.Value = 70;
                var cit = configuration.Components.Single(c => c.Name.Value == "CIT");
                cit.Installed.Value = false;
                configuration.ToggleAllChildCommands(cit);
                Assert.True(configuration.HasChanged);
                archive.WriteConfig();
            }

            using (var reopened = PecTargetFactory.CreateZipPecTarget(zip))
            {
                reopened.Open();
                reopened.ReadConfig();
                var acInit = reopened.Configuration.Commands.Single(c => c.Routine.Value == "AC_Init");
                Assert.False(acInit.Execute.Value);
                Assert.Equal(70, ((ArgInt)acInit.Arg[0].Item).Value.Value);
            }
        }

        [Fact]
        public void FeatureListReplacedByOneOfTheSameNameIsWrittenBack()
        {
            var zip = ArchiveBuilder.Write(_dir, "featurelist.zip", ArchiveBuilder.Pec800Files());
            const string replacement = "<FeatureList><Application Name=\"Demo2\" Version=\"2.0\" /><Contact Email=\"a@b.c\" />" +
                                       "<Feature FeatureMap=\"1\" ProductCode=\"42\" Text=\"Trend\" /></FeatureList>";

            using (var archive = PecTargetFactory.CreateZipPecTarget(zip))
            {
                archive.Open();
                archive.ReadConfig();
                archive.Configuration.FeatureListsConfiguration.AddFeatureList(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(replacement)), "Demo_FeatureList.xml");
                archive.WriteConfig();
            }

            using (var reopened = PecTargetFactory.CreateZipPecTarget(zip))
            {
                reopened.Open();
                reopened.ReadConfig();
                Assert.Equal("Demo2", reopened.Configuration.FeatureListsConfiguration.Descriptors.Single().List.Name);
            }
        }

        [Fact]
        public void ArchiveOfTheProjectIsUnzippedOnItsFirstStatusRead()
        {
            // the project's archive nodes are never opened by their callers: the status updater's read opens them
            using (var archive = PecTargetFactory.CreateZipPecTarget(ArchiveBuilder.Write(_dir, "listed.zip", ArchiveBuilder.Pec800Files())))
            {
                archive.Update(false);
                Assert.True(archive.IsOpen);
                Assert.True(archive.CheckIntegrity());
            }
        }

        [Fact]
        public void ArchiveWithoutRecoveryImageFailsTheIntegrityCheck()
        {
            var files = ArchiveBuilder.Pec800Files();
            var complete = ArchiveBuilder.Write(_dir, "complete.zip", files);
            files.Remove("flash/sys/bin/vxWorks_recoveryR.out");
            var incomplete = ArchiveBuilder.Write(_dir, "incomplete.zip", files);

            using (var archive = PecTargetFactory.CreateZipPecTarget(complete))
            {
                archive.Open();
                Assert.True(archive.CheckIntegrity());
            }
            using (var archive = PecTargetFactory.CreateZipPecTarget(incomplete))
            {
                archive.Open();
                Assert.False(archive.CheckIntegrity());
            }
        }

        [Fact]
        public void CommandWithoutItsFirstArgumentIsLoaded()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/sys/config/SoftwareConfig.xml"] = ArchiveBuilder.SoftwareConfig.Replace("Arg0=\"80\" ", "");

            using (var archive = PecTargetFactory.CreateZipPecTarget(ArchiveBuilder.Write(_dir, "noarg0.zip", files)))
            {
                archive.Open();
                archive.ReadConfig();
                Assert.Null(archive.Configuration.ErrorMessage);
                var acInit = archive.Configuration.Commands.Single(c => c.Routine.Value == "AC_Init");
                Assert.Equal(90, ((ArgInt)acInit.Arg[1].Item).Value.Value);
            }
        }

        [Fact]
        public void SoftwareConfigurationWithoutComponentsIsLoaded()
        {
            var files = ArchiveBuilder.Pec800Files();
            var config = ArchiveBuilder.SoftwareConfig;
            files["flash/sys/config/SoftwareConfig.xml"] = config.Remove(config.IndexOf("  <Components>"), config.IndexOf("  <Commands>") - config.IndexOf("  <Components>"));

            using (var archive = PecTargetFactory.CreateZipPecTarget(ArchiveBuilder.Write(_dir, "nocomponents.zip", files)))
            {
                archive.Open();
                archive.ReadConfig();
                Assert.Contains(archive.Configuration.Commands, c => c.Routine.Value == "AC_Init");
            }
        }
    }
}
