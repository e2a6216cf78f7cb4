// Stand-in for the xls-to-xml converters of the Control Builder extension (FIG_xls2xml.dll, SCP_xls2xml.dll), which 043/091
// load and run in their working folder. This shared part turns the worksheet CSV files found in the current directory
// (written by the Excel step) into one XML file with root "Project": a Table per CSV file, a Row per line, a Cell per value.
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ComConfigConverters
{
    internal static class CsvToProjectXml
    {
        public static void Convert(string outputFile)
        {
            var tables = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.csv").OrderBy(f => f).Select(file =>
                new XElement("Table", new XAttribute("Name", Path.GetFileNameWithoutExtension(file)),
                    File.ReadAllLines(file).Select(line => new XElement("Row", line.Split(',').Select(value => new XElement("Cell", value.Trim('"')))))));
            new XDocument(new XElement("Project", tables)).Save(outputFile);
        }
    }
}
