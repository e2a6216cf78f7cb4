using System;
using System.IO;
using System.Linq;
using FlashUtility.BL.UseCases;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Configurator.Tests
{
    [Collection("StandIn")]
    public class FlashUtilityTests : IDisposable
    {
        private readonly string _compactFlash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly StandIn _pec;

        public FlashUtilityTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
            Directory.CreateDirectory(Path.Combine(_compactFlash, "PcConfImg"));
            Directory.CreateDirectory(Path.Combine(_compactFlash, "PcRunImg"));
            Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", _compactFlash);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", null);
            Directory.Delete(_compactFlash, true);
        }

        [Fact]
        public void OpcFilesOfTheRunImageAreZippedForDownload()
        {
            var runImage = Path.Combine(_compactFlash, "PcRunImg");
            File.WriteAllText(Path.Combine(runImage, "App.rrsXml"), "<rrs/>");
            File.WriteAllText(Path.Combine(runImage, "App.cdoXml"), "<cdo/>");
            File.WriteAllText(Path.Combine(runImage, "App.txt"), "not OPC");

            new LocalDataPreparer().PrepareLocalData();
            new AutomaticOpcDataHandler().HandleOpcData();

            using (var zip = new ZipFile(Path.Combine(_compactFlash, "PcRunDwn", "OpcData.zip")))
            {
                Assert.Equal(new[] { "App.cdoXml", "App.rrsXml" }, zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n).ToArray());
            }
        }

        [Fact]
        public void ApplicationIsDownloadedToTheControllerAndItsOpcFilesDeleted()
        {
            File.WriteAllText(Path.Combine(_compactFlash, "PcConfImg", "App.conf"), "configuration image");
            File.WriteAllText(Path.Combine(_compactFlash, "PcRunImg", "App.rrsXml"), "<rrs/>");
            var pecTarget = PECConfigurator.BL.Core.Target.PecTargetFactory.PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pecTarget.Open();
            var pec = new OnlinePec(pecTarget);

            new LocalDataPreparer().PrepareLocalData();
            new AutomaticOpcDataHandler().HandleOpcData();
            new StopApplicationOperation(pec, new DRAVEVIO.CT.PecTool.Core.UpdateManager(new DRAVEVIO.CT.PecTool.Core.Target.PecTargetList(), new DRAVEVIO.CT.PecTool.Core.OperationRunner())).StopApplication();
            var download = new DownloadOpcFilesOperation(pec);
            download.PreDownload();
            download.DownloadApplication();

            Assert.Contains("SOAP 19080 StopApplication", _pec.Calls);
            Assert.NotNull(_pec.Read("flash/project/ContrIT/RunImg/OpcData.zip"));
            bool gzipped;
            using (var reader = new StreamReader(pecTarget.TargetAccess.GetStreamForReading("/flash/project/ContrIT/ConfImg/App.conf", out gzipped)))
                Assert.Equal("configuration image", reader.ReadToEnd());
            Assert.True(gzipped); // firmware other than 5.0.0 takes the configuration image gzipped

            new DeleteOpcFilesOperation(pec).DeleteOpcFiles();
            Assert.Empty(Directory.GetFiles(Path.Combine(_pec.Flash, "project/ContrIT/ConfImg")));
            Assert.Empty(Directory.GetFiles(Path.Combine(_pec.Flash, "project/ContrIT/RunImg")));
        }

        private sealed class OnlinePec : DRAVEVIO.CT.PecTool.Core.Target.CombinedPecTarget, DRAVEVIO.CT.PecTool.Core.Target.IOnlineCombinedPecTarget
        {
            public OnlinePec(PECConfigurator.BL.Core.Target.IPecTarget pec) : base(pec) { }
            public RENLEZA.Core.Platform.Devices.IDeviceManager DeviceManager => null;
            public void SaveRuntimeData(string targetZipFile) { }
            public void Reconnect(DRAVEVIO.CT.PecTool.Core.UpdateManager updateManager) { }
        }
    }
}
