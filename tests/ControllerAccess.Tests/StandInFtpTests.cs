using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using LansaLin.DA.ObriRo;
using LansaLin.DA.PeldaTra;
using Xunit;

namespace ControllerAccess.Tests
{
    /// <summary>
    /// The FTP copy job against the controller stand-in (stubs/PecController) started on high ports: the program's
    /// FtpWrapper lists the flash folder (parsed by FtpFileList), writes a file and reads it back. The program's FTP
    /// always goes to port 21, so ftp://127.0.0.1/ requests are sent to the stand-in's port here.
    /// </summary>
    public class StandInFtpTests
    {
        private const int FtpPort = 18021;

        private class StandInPort : IWebRequestCreate
        {
            public WebRequest Create(Uri uri) => WebRequest.CreateDefault(new UriBuilder(uri) { Port = FtpPort }.Uri);
        }

        [Fact]
        public void FlashIsListedAndAFileIsCopiedThereAndBack()
        {
            string flash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(flash, "sys"));
            File.WriteAllText(Path.Combine(flash, "sys", "release.txt"), "5.1.1.4/77");
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            string args = "--flash \"" + flash + "\" --soap-port 18081 --ftp-port " + FtpPort + " --telnet-port 18023 --udp-port 18002";
            bool mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process standIn = Process.Start(start))
            {
                try
                {
                    Assert.StartsWith("PEC stand-in", standIn.StandardOutput.ReadLine()); // printed once it listens
                    WebRequest.RegisterPrefix("ftp://127.0.0.1/", new StandInPort());
                    var ftp = new FtpWrapper("127.0.0.1", "user", "", true);

                    var listing = FtpFileList.GetList(ftp.ListDirectory("/flash/"));
                    byte[] content = Encoding.ASCII.GetBytes("<HardwareFile><ControllerType>PEC800</ControllerType></HardwareFile>");
                    using (Stream write = ftp.GetStreamForWriting("/flash/sys/hardware.xml"))
                        write.Write(content, 0, content.Length);
                    var copied = new MemoryStream();
                    using (Stream read = ftp.GetStreamForReading("/flash/sys/hardware.xml"))
                        read.CopyTo(copied);

                    Assert.Equal(new[] { "sys" }, listing.Where(f => f.IsDirectory).Select(f => f.Name));
                    Assert.Equal(content, copied.ToArray());
                    Assert.Equal(new[] { "hardware.xml", "release.txt" }, FtpFileList.GetList(ftp.ListDirectory("/flash/sys/")).Select(f => f.Name).OrderBy(n => n));
                }
                finally
                {
                    if (!standIn.HasExited) standIn.Kill();
                    Directory.Delete(flash, true);
                }
            }
        }
    }
}
