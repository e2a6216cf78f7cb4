// Stand-in for Excel COM automation (Microsoft.Office.Interop.Excel): the members 091 calls to open a workbook read-only and
// save each worksheet as CSV. Excel itself is a host program; this stand-in reads workbooks in Excel's XML Spreadsheet
// format (SpreadsheetML: Workbook/Worksheet[@ss:Name]/Table/Row/Cell/Data) and writes the CSV files itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

    public enum XlFileFormat { xlCSV = 6, xlCSVWindows = 23 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }

    public interface Application
    {
        Workbooks Workbooks { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks _workbooks = new Workbooks();

        public Workbooks Workbooks { get { return _workbooks; } }

        public void Quit()
        {
            _workbooks.Close();
        }
    }

    public class Workbooks
    {
        private readonly List<Workbook> _open = new List<Workbook>();

        public Workbook Open(object Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            var workbook = new Workbook(XDocument.Load((string)Filename));
            _open.Add(workbook);
            return workbook;
        }

        public void Close()
        {
            _open.Clear();
        }
    }

    public class Workbook
    {
        private static readonly XNamespace Ss = "urn:schemas-microsoft-com:office:spreadsheet";

        public Workbook(XDocument document)
        {
            Worksheets = new Sheets(document.Root.Elements(Ss + "Worksheet").Select(sheet => new Worksheet(
                (string)sheet.Attribute(Ss + "Name"),
                sheet.Elements(Ss + "Table").Elements(Ss + "Row")
                     .Select(row => row.Elements(Ss + "Cell").Select(cell => (string)cell.Element(Ss + "Data") ?? string.Empty).ToArray())
                     .ToList())).ToList());
        }

        public Sheets Worksheets { get; private set; }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    /// <summary>The worksheets of a workbook; indexes are 1-based as in Excel.</summary>
    public class Sheets
    {
        private readonly IList<Worksheet> _sheets;

        public Sheets(IList<Worksheet> sheets)
        {
            _sheets = sheets;
        }

        public int Count { get { return _sheets.Count; } }

        public object get_Item(object Index)
        {
            return _sheets[Convert.ToInt32(Index) - 1];
        }
    }

    public class Worksheet
    {
        private readonly IList<string[]> _rows;

        public Worksheet(string name, IList<string[]> rows)
        {
            Name = name;
            _rows = rows;
        }

        public string Name { get; set; }

        /// <summary>Writes the sheet as comma separated values; ".csv" is appended to a name without extension.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage)
        {
            var fileName = (string)Filename;
            if (!Path.HasExtension(fileName)) fileName += ".csv";
            var lines = _rows.Select(row => string.Join(",", row.Select(Quote)));
            File.WriteAllLines(fileName, lines, Encoding.Default);
        }

        private static string Quote(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
