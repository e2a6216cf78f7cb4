using System;
using System.IO;
using System.Linq;
using ComConfig.SCP.BL;
using Xunit;

namespace Configurator.Tests
{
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
    }
}
