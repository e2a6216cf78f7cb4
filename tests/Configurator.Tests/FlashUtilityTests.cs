using System;
using System.IO;
using System.Linq;
using FlashUtility.BL.UseCases;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Configurator.Tests
{
    public class FlashUtilityTests : IDisposable
    {
        private readonly string _compactFlash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public FlashUtilityTests()
        {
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
    }
}
