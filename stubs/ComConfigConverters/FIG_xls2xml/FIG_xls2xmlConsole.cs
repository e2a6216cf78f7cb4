// Stand-in for the FIG xls-to-xml converter (FIG_xls2xml.dll): writes FIG_CIT_IO.xml from the worksheet CSV files of the current directory.
namespace FIG_xls2xml
{
    public class FIG_xls2xmlConsole
    {
        public static void Main(string[] args)
        {
            ComConfigConverters.CsvToProjectXml.Convert("FIG_CIT_IO.xml");
        }
    }
}
