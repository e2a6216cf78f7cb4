using System;
using System.IO;
using System.Linq;
using ComConfig.SCP.BL;
using Xunit;

namespace Configurator.Tests
{
    [Collection("StandIn")] // SL_REDIRECT_FLASH and the current directory are set one test at a time
    public class ComConfigTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;

        public ComConfigTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void ScpWorkbookSheetsAreStoredAsCsvAndOnlyProjectXmlIsAccepted()
        {
            var workbook = Path.Combine(_dir, "scp.xml");
            File.WriteAllText(workbook,
                "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">" +
                "<Worksheet ss:Name=\"IO\"><Table><Row><Cell><Data>Signal</Data></Cell><Cell><Data>1</Data></Cell></Row></Table></Worksheet>" +
                "<Worksheet ss:Name=\"Units\"><Table><Row><Cell><Data>U1</Data></Cell></Row></Table></Worksheet></Workbook>");
            File.WriteAllText(Path.Combine(_dir, "old.csv"), "stale");

            UseCases.StoreXLSasCSV(workbook, _dir);

            Assert.Equal(new[] { "IO.csv", "Units.csv" }, Directory.GetFiles(_dir, "*.csv").Select(Path.GetFileName).OrderBy(f => f).ToArray());
            Assert.Equal("Signal,1", File.ReadAllText(Path.Combine(_dir, "IO.csv")).Trim());

            var schema = Path.Combine(_dir, "spec.xsd");
            File.WriteAllText(schema, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Project\" /><xs:element name=\"Config\" /></xs:schema>");
            var wrongRoot = Path.Combine(_dir, "wrong.xml");
            File.WriteAllText(wrongRoot, "<Config />");
            var project = Path.Combine(_dir, "SCP_CIT_IO.xml");
            File.WriteAllText(project, "<Project />");

            UseCases.ValidateXMLDoc(project, schema);
            Assert.Equal("Invalid root element", Assert.Throws<Exception>(() => UseCases.ValidateXMLDoc(wrongRoot, schema)).Message);
        }

        [Fact]
        public void FigConverterOfTheExtensionInstallWritesTheXmlInTheWorkingFolder()
        {
            string install = Path.Combine(_dir, "cb");
            string converter = install + "\\AC800PEC_Extra\\FIG\\XML\\xls2xmlTransformation\\FIG_xls2xml.dll"; // as the registry path and settings name it
            Directory.CreateDirectory(Path.GetDirectoryName(converter.Replace('\\', Path.DirectorySeparatorChar)));
            Directory.CreateDirectory(install + "\\AC800PEC_Extra\\FIG\\XML\\");
            File.Copy(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/ComConfigConverters/FIG_xls2xml/bin/Debug/FIG_xls2xml.dll")), converter);
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\DRAVEVIO\\ControlBuilderExtension"))
                key.SetValue("CBExtensionPath", install);
            Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", _dir);
            try
            {
                string working = ComConfig.FIG.BL.UseCases.GetXMLWorkingFolder();
                File.WriteAllText(Path.Combine(working, "IO.csv"), "Signal,1");
                File.WriteAllText(Path.Combine(working, "old.xml"), "<old/>");

                ComConfig.FIG.BL.UseCases.GenerateXML(working);

                Assert.Equal(new[] { "FIG_CIT_IO.xml" }, Directory.GetFiles(working, "*.xml").Select(Path.GetFileName).ToArray());
                Assert.Contains("<Cell>Signal</Cell>", File.ReadAllText(Path.Combine(working, "FIG_CIT_IO.xml")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", null);
                using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\DRAVEVIO\\ControlBuilderExtension"))
                    key.DeleteValue("CBExtensionPath", false);
            }
        }

        // FIG Generate where the extension's registry key holds no folder: the missing installation is reported, and the
        // program's current directory is the one it had before
        [Fact]
        public void FigGenerateWithoutExtensionFolderReportsItAndKeepsTheCurrentDirectory()
        {
            string current = Directory.GetCurrentDirectory();
            using (var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\DRAVEVIO\\ControlBuilderExtension"))
                key.DeleteValue("CBExtensionPath", false);

            var error = Assert.Throws<Exception>(() => ComConfig.FIG.BL.UseCases.GenerateXML(_dir));
            Assert.StartsWith("No Control Builder Extension installation found", error.Message);
            Assert.Equal(current, Directory.GetCurrentDirectory());
        }
    }
}
