using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using LansaLin.DA.PeldaTra;
using Xunit;

namespace ControllerAccess.Tests
{
    /// <summary>
    /// The controller's telnet shell as a tiny listener on 127.0.0.1 and a telnet port the settings
    /// are pointed at (no root needed): login, then one reply per command line, ending in the "-> " prompt.
    /// </summary>
    public class TelnetTests
    {
        private readonly List<string> _received = new List<string>();

        private const int Port = 19323;

        private Task ServeShell(Func<string, string> reply)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)Type.GetType("LansaLin.DA.PecTelnet.Properties.Settings, LansaLin.DA.PecTelnet", true).GetProperty("Default").GetValue(null);
            settings["Port"] = Port;
            var listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true })
                {
                    listener.Stop();
                    writer.Write("\r\nlogin: ");
                    _received.Add(reader.ReadLine());
                    writer.Write("Password: ");
                    _received.Add(reader.ReadLine());
                    writer.Write("\r\n-> ");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        _received.Add(line);
                        writer.Write(reply(line) + "\r\n-> ");
                    }
                }
            });
        }

        [Fact]
        public async Task ControllerTypeIsAskedAfterLoginWithTheLogTaskSuspended()
        {
            Task shell = ServeShell(line => line.StartsWith("printf") ? "PEC800\r\nvalue = 7 = 0x7" : "value = 0 = 0x0");

            string controllerType = new FtpPecTarget("127.0.0.1", "", "", true).UseTelnet(telnet => telnet.GetControllerType());

            await shell;
            Assert.Equal("PEC800", controllerType);
            Assert.Equal(new[] { "user", "PASSWORD_PLACEHOLDER", "ts(\"tLogTask\")", "printf(\"%s\\n\", getControllerType())", "tr(\"tLogTask\")" }, _received);
        }

        [Fact]
        public async Task FunctionReturnCodeIsParsedAndNonzeroFails()
        {
            Task shell = ServeShell(line => line.StartsWith("VIP_") ? "value = 2 = 0x2" : "value = 0 = 0x0");

            var exception = Assert.Throws<InvalidOperationException>(() =>
                new FtpPecTarget("127.0.0.1", "", "", true).UseTelnet(telnet => telnet.ValidateFunction("VIP_GetSupportedLicensingMechanism")));

            await shell;
            Assert.Contains("Return code is: 2", exception.Message);
        }

        [Fact]
        public async Task StoppedTasksAreResumedWhenTheImageReplacementFails()
        {
            Task shell = ServeShell(line =>
            {
                if (!line.StartsWith("replaceVxImage")) return "value = 0 = 0x0";
                System.Threading.Thread.Sleep(500); // the image replacement answers after its screen is cleared
                return "value = -1 = 0xffffffff";
            });

            Assert.ThrowsAny<Exception>(() => new FtpPecTarget("127.0.0.1", "", "", true).ReplaceVxImage(true));

            await shell;
            Assert.Contains("tr(\"tIB_Save\")", _received);
            Assert.Contains("tr(\"SLWT\")", _received);
        }
    }
}
