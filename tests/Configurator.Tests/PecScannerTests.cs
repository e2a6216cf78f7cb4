using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PECConfigurator.PecScanner.BL;
using Xunit;

namespace Configurator.Tests
{
    public class PecScannerTests
    {
        internal class LoopbackInterfaces : INetworkInterfacesProvider
        {
            public IEnumerable<NetworkInterface> GetInterfaces()
            {
                return NetworkInterface.GetAllNetworkInterfaces().Where(i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            }
        }

        internal class LoopbackSettings : RENLEZA.Framework.Plugins.IModelContainer<INetworkInterfacesProvider>
        {
            public INetworkInterfacesProvider Model { get; } = new LoopbackInterfaces();
            public event EventHandler ModelChanged;
            public void Dispose() { }
        }

        [Fact]
        public void ControllerAnsweringCallForInfoIsFound()
        {
            using (var controller = new UdpClient(new IPEndPoint(IPAddress.Any, 5002)))
            {
                AnswerCallForInfo(controller, "DRAVEVIO V=2.0 CMD=INFO HW=PEC800 MAC1=00:11:22:33:44:55 IP1=127.0.0.1 NM1=255.0.0.0 GW=127.0.0.254");

                var pecs = new PecScanner(new LoopbackInterfaces()).ScanForPecs(TimeSpan.FromSeconds(1)).ToList();

                var pec = Assert.Single(pecs);
                Assert.Equal("PEC800", pec.Hardware);
                Assert.Equal("127.0.0.1", pec.NetInterfaces[0].IpAddress);
                Assert.Equal("00:11:22:33:44:55", pec.NetInterfaces[0].MacAddress);
                Assert.Equal("127.0.0.254", pec.NetInterfaces[0].Gateway);
            }
        }

        [Fact]
        public void FoundControllerGetsNewNetSettingsBlinksAndReboots()
        {
            using (var standIn = new StandIn("--soap-port 19180 --ftp-port 19121 --telnet-port 19123 --udp-port 5002"))
            {
                var scanner = new ModelContainerBasedPecScanner(new LoopbackSettings());
                var pec = scanner.CreateFor(Assert.Single(scanner.ScanForPecs(TimeSpan.FromSeconds(1))));
                pec.NetInterfaces[0].IpAddress = "127.0.0.2";
                pec.NetInterfaces[0].Gateway = "127.0.0.254";

                pec.UpdateNetSettings(false);
                pec.LetBlinkLed();
                pec.Reboot();

                Assert.Equal("127.0.0.2", Assert.Single(scanner.ScanForPecs(TimeSpan.FromSeconds(1))).NetInterfaces[0].IpAddress);
                Assert.Equal(new[] { "UDP CMD=NEWCFG IP=127.0.0.2 NM=255.0.0.0 GW=127.0.0.254", "UDP CMD=BLINK", "UDP CMD=REBOOT" }, standIn.Calls);
            }
        }

        [Fact]
        public void ServiceLinksOfFoundControllersAreScanned()
        {
            using (new StandIn("--soap-port 19280 --ftp-port 19221 --telnet-port 19223 --udp-port 5002"))
            {
                var scanner = new DRAVEVIO.CT.PecTool.Core.PecsWithServiceLinksScanner(new Lazy<IPecScanner>(() => new ModelContainerBasedPecScanner(new LoopbackSettings())));
                scanner.Init(new Lazy<RENLEZA.Framework.Plugins.Devices.IDeviceRegistry>(() => new PecRegistry(19280)));
                DRAVEVIO.CT.PecTool.Core.DeviceReportingScanCompletedEventArgs completed = null;
                var done = new ManualResetEvent(false);
                scanner.DeviceReportingScanCompleted += (s, e) => { completed = e; done.Set(); };

                scanner.StartDeviceReportingScan();

                Assert.True(done.WaitOne(30000));
                Assert.Null(completed.ScanError);
                var result = Assert.Single(completed.ScanResults);
                Assert.True(result.CanReturnCompleteData);
                Assert.Equal("127.0.0.1", result.IpAddress);
            }
        }

        [Fact]
        public void ReplyWithoutNetInterfacesIsStillFound()
        {
            using (var controller = new UdpClient(new IPEndPoint(IPAddress.Any, 5002)))
            {
                AnswerCallForInfo(controller, "DRAVEVIO V=2.0 CMD=INFO HW=PEC800");

                var pec = Assert.Single(new PecScanner(new LoopbackInterfaces()).ScanForPecs(TimeSpan.FromSeconds(1)));

                Assert.Equal("PEC800", pec.Hardware);
                Assert.Null(pec.ActiveNetInterface);
            }
        }

        // The controller's side of the scan: answers each V=2.0 CALLFORINFO with the given reply until the socket closes.
        private static void AnswerCallForInfo(UdpClient controller, string reply)
        {
            var answering = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var sender = new IPEndPoint(IPAddress.Any, 0);
                        var request = Encoding.ASCII.GetString(controller.Receive(ref sender));
                        if (!request.Contains("V=2.0 DEST=ALL CMD=CALLFORINFO")) continue;
                        var answer = Encoding.ASCII.GetBytes(reply);
                        controller.Send(answer, answer.Length, sender);
                    }
                }
                catch (ObjectDisposedException) { }
                catch (SocketException) { }
            }) { IsBackground = true };
            answering.Start();
        }
    }
}
