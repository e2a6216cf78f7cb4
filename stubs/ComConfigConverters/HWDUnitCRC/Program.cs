// Stand-in for HWDUnitCRC.exe (Control Builder extension host program): stamps the hardware description file given as
// argument with the CRC-32 of its content, as attribute CRC of the root element.
using System.IO;
using System.Xml.Linq;

namespace HWDUnitCRC
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !File.Exists(args[0])) return 1;
            var crc = 0xFFFFFFFFu;
            foreach (var b in File.ReadAllBytes(args[0]))
            {
                crc ^= b;
                for (var bit = 0; bit < 8; bit++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            var document = XDocument.Load(args[0]);
            document.Root.SetAttributeValue("CRC", (~crc).ToString("X8"));
            document.Save(args[0]);
            return 0;
        }
    }
}
