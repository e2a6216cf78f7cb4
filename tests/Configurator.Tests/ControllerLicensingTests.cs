using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.Services;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>
    /// A "PP E100/E101" controller with Wibu licensing (the stand-in started with --licensing wibu, on free ports): the
    /// program's licensing services (095) are given to it; the feature lists are those of its flash, a floating licence
    /// server added is listed until removed, and a licence install is refused.
    /// </summary>
    public class ControllerLicensingTests
    {
        private const string Settings = "LansaLin.Common.Properties.Settings, LansaLin.Util.Common.CommonSettings";
        private const string TelnetSettings = "LansaLin.DA.PecTelnet.Properties.Settings, LansaLin.DA.PecTelnet";

        [Fact]
        public void WibuControllerGetsTheLicensingServicesAndRefusesALicenceInstall()
        {
            int soap = FreePort(), ftp = FreePort(), telnet = FreePort();
            var before = new[] { Set(Settings, "FtpPort", ftp), Set(Settings, "SoapPort", soap), Set(TelnetSettings, "Port", telnet) };
            try
            {
                using (var standIn = new StandIn(string.Format("--soap-port {0} --ftp-port {1} --telnet-port {2} --udp-port {3}", soap, ftp, telnet, FreePort())))
                {
                    standIn.Holds(ArchiveBuilder.Pec800Files());
                    standIn.Restart("--type \"PP E100/E101\" --licensing wibu");
                    using (var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1"))
                    {
                        pec.Open();
                        pec.Update(true);
                        var licensing = pec.ServicesProvider.GetService<IControllerLicensingService>();
                        var servers = pec.ServicesProvider.GetService<IFloatingLicenseServersService>();
                        Assert.NotNull(pec.ServicesProvider.GetService<ICmCardService>());

                        Assert.Equal(new[] { "Demo" }, licensing.GetFeaturesList().Select(f => f.Name));
                        Assert.Empty(licensing.GetLicenseInfo());
                        servers.Register("127.0.0.1");
                        Assert.Equal(new[] { "127.0.0.1" }, servers.GetAddresses());
                        servers.Unregister("127.0.0.1");
                        Assert.Empty(servers.GetAddresses());
                        var context = new MemoryStream();
                        licensing.GetContext(context);
                        Assert.Contains("FirmCode: 5000174", System.Text.Encoding.ASCII.GetString(context.ToArray()));
                        var refused = Assert.Throws<InvalidOperationException>(() => licensing.UpdateLicense(new MemoryStream(new byte[] { 1, 2, 3 })));
                        Assert.Equal("Failed to execute 'VIP_ExecuteLicenseUpdate(\"/flash/sys/config/licensing/updatefile.rau\", 0)' command. Return code is: 1", refused.Message);
                    }
                }
            }
            finally
            {
                Set(Settings, "FtpPort", before[0]);
                Set(Settings, "SoapPort", before[1]);
                Set(TelnetSettings, "Port", before[2]);
            }
        }

        private static object Set(string settingsClass, string name, object value)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)Type.GetType(settingsClass, true).GetProperty("Default").GetValue(null);
            var old = settings[name];
            settings[name] = value;
            return old;
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
