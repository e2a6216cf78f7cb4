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
        private class LoopbackInterfaces : INetworkInterfacesProvider
        {
            public IEnumerable<NetworkInterface> GetInterfaces()
            {
                return NetworkInterface.GetAllNetworkInterfaces().Where(i => i.NetworkInterfaceType == NetworkInterfaceType.Loopback);
            }
        }

        [Fact]
        public void ControllerAnsweringCallForInfoIsFound()
        {
            using (var controller = new UdpClient(new IPEndPoint(IPAddress.Any, 5002)))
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
                            var answer = Encoding.ASCII.GetBytes("DRAVEVIO V=2.0 CMD=INFO HW=PEC800 MAC1=00:11:22:33:44:55 IP1=127.0.0.1 NM1=255.0.0.0 GW=127.0.0.254");
                            controller.Send(answer, answer.Length, sender);
                        }
                    }
                    catch (ObjectDisposedException) { }
                    catch (SocketException) { }
                }) { IsBackground = true };
                answering.Start();

                var pecs = new PecScanner(new LoopbackInterfaces()).ScanForPecs(TimeSpan.FromSeconds(1)).ToList();

                var pec = Assert.Single(pecs);
                Assert.Equal("PEC800", pec.Hardware);
                Assert.Equal("127.0.0.1", pec.NetInterfaces[0].IpAddress);
                Assert.Equal("00:11:22:33:44:55", pec.NetInterfaces[0].MacAddress);
                Assert.Equal("127.0.0.254", pec.NetInterfaces[0].Gateway);
            }
        }
    }
}
