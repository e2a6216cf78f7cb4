// Stand-in for the SCP xls-to-xml converter (SCP_xls2xml.dll): writes SCP_CIT_IO.xml from the worksheet CSV files of the current directory.
namespace SCP_xls2xml
{
    public class SCP_xls2xmlConsole
    {
        public static void Main(string[] args)
        {
            ComConfigConverters.CsvToProjectXml.Convert("SCP_CIT_IO.xml");
        }
    }
}
