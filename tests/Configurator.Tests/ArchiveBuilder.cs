using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace Configurator.Tests
{
    /// <summary>Writes a small controller archive (zip) into a temp folder.</summary>
    internal static class ArchiveBuilder
    {
        public const string SoftwareConfig =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Configuration>\n  <Header Name=\"startup\" Descr=\"Software configuration\" />\n  <Components>\n" +
            "    <Component Name=\"SYS\" Descr=\"System\" Installed=\"1\" />\n    <Component Name=\"CIT\" Descr=\"ControlIT\" Installed=\"1\" />\n  </Components>\n  <Commands>\n" +
            "    <Command Routine=\"AC_Init\" Descr=\"ControlIT\" Execute=\"1\" EvalRet=\"1\" Component=\"CIT\" Arg0=\"80\" Arg1=\"90\" />\n  </Commands>\n</Configuration>\n";

        public static Dictionary<string, string> Pec800Files()
        {
            return new Dictionary<string, string>
            {
                { "hardware.xml", "<HardwareFile><ControllerType>PEC800</ControllerType></HardwareFile>" },
                { "flash/sys/release.txt", "5.1.1.4/77" },
                { "flash/project/MSVersion.xml", "<MSVersion><Software><MSApp Description=\"Traction\" Version=\"1.2\"/></Software></MSVersion>" },
                { "flash/sys/bin/vxWorksR.out", "image" },
                { "flash/sys/bin/vxWorks_recoveryR.out", "recovery image" },
                { "flash/sys/config/SoftwareConfig.xml", SoftwareConfig },
                { "flash/sys/config/FpgaConfig.xml",
                  "<Configuration><Header Name=\"fpga\" Descr=\"FPGA configuration\" /><Commands>" +
                  "<Command Routine=\"FPGA_WriteConfig\" Descr=\"\" Execute=\"1\" EvalRet=\"1\" Component=\"FPGA\" Arg0=\"0x1\" /></Commands></Configuration>" },
                { "flash/sys/config/ipTarget1.cfg", "192.168.1.10:ffffff00" },
                { "flash/sys/config/io.fpf", "IO link FPGA".PadRight(40) + " 1.2.3.4  bitstream" },
                { "flash/project/MVB_IO.xml", "<Project><Config DeviceAddress0=\"1\" DeviceAddress1=\"2\" DeviceAddress2=\"3\" DeviceAddress3=\"4\" /></Project>" },
                { "flash/sys/config/licensing/featurelists/Demo_FeatureList.xml",
                  "<FeatureList><Application Name=\"Demo\" Version=\"1.0\" /><Contact Email=\"a@b.c\" />" +
                  "<Feature FeatureMap=\"1\" ProductCode=\"42\" Text=\"Trend\" /></FeatureList>" },
            };
        }

        public static string Write(string folder, string name, IDictionary<string, string> files)
        {
            var zip = Path.Combine(folder, name);
            using (var output = new ZipOutputStream(File.Create(zip)))
            {
                foreach (var file in files)
                {
                    output.PutNextEntry(new ZipEntry(file.Key));
                    var bytes = Encoding.UTF8.GetBytes(file.Value);
                    output.Write(bytes, 0, bytes.Length);
                }
            }
            return zip;
        }
    }
}
