using System;
using System.IO;
using LansaLin.DA.PeldaTra;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.Services;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>The controller services of 095 on a controller opened as the program opens it, against the stand-in.</summary>
    [Collection("StandIn")]
    public class ControllerServicesTests
    {
        private readonly StandIn _pec;
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public ControllerServicesTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
        }

        private static IFtpPecTarget OpenController()
        {
            var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pec.Open();
            return pec;
        }

        [Fact]
        public void SecureDownloadOfAnArchiveForAnotherDeviceTypeIsRefusedByItsCheck()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/project/app.bin"] = "application";
            files["flash/sys/config/DeviceTypeFile.xml"] = "<DeviceTypes><DeviceType>PEC80</DeviceType></DeviceTypes>";

            using (var pec = OpenController())
            using (var archive = PecTargetFactory.CreateZipPecTarget(ArchiveBuilder.Write(_dir, "other.zip", files)))
            {
                archive.Open();
                string warning = null, error = null;
                var download = pec.ServicesProvider.GetService<IDownloadService>();
                Assert.False(download.CheckSecureDownload(archive, ref warning, ref error));
                download.Download(archive, false, false, false).Execute();
            }

            Assert.Null(_pec.Read("flash/project/app.bin"));
        }

        [Fact]
        public void IoUpdateAndRebootAsksTheControllerAndPollsTheLinkStatus()
        {
            using (var pec = OpenController())
            {
                pec.ServicesProvider.GetService<IDownloadService>().UpdateAndRebootIo(1).Execute();

                Assert.Null(pec.Exception);
            }
            // the stand-in's output is read on a thread of its own: the last call's line may come just after the job ends
            System.Threading.SpinWait.SpinUntil(() => System.Linq.Enumerable.Contains(_pec.Calls, "SOAP 19080 CheckUpdateStatus"), 5000);
            Assert.Contains("SOAP 19080 UpdateAndRebootIo", _pec.Calls);
            Assert.Contains("SOAP 19080 CheckUpdateStatus", _pec.Calls);
        }

        // The licence check stays in force: the stand-in offers no Wibu licensing, so the controller licensing services
        // are not offered and licence restore is refused; just behind the check, the controller's licence calls as the
        // services make them find no licence and are refused, and the restore copy itself works.
        [Fact]
        public void LicensingServicesStayBehindTheirCheckAndTheControllerRefusesLicenceRequests()
        {
            _pec.Restart("--type \"PP E100/E101\"");
            try
            {
                var files = ArchiveBuilder.Pec800Files();
                files["flash/sys/config/licensing/cmact_licenses/card.wbb"] = "licence";
                using (var pec = OpenController())
                using (var archive = PecTargetFactory.CreateZipPecTarget(ArchiveBuilder.Write(_dir, "licence.zip", files)))
                {
                    archive.Open();
                    pec.Update(true);
                    var restore = pec.ServicesProvider.GetService<ILicenseRestoreService>();
                    var access = (FtpPecTarget)pec.TargetAccess;

                    Assert.Null(pec.ServicesProvider.GetService<IControllerLicensingService>());
                    Assert.Null(pec.ServicesProvider.GetService<ICmCardService>());
                    Assert.Null(pec.ServicesProvider.GetService<IFloatingLicenseServersService>());
                    Assert.False(restore.Validate(archive.TargetAccess));
                    Assert.Empty(access.SoapClient.GetInstalledLicenses());
                    Assert.Empty(access.SoapClient.GetDongles());
                    Assert.ThrowsAny<Exception>(() => access.SoapClient.AddFloatingLicenseServer("127.0.0.1"));
                    Assert.ThrowsAny<Exception>(() => access.UseTelnet(telnet => telnet.ValidateFunction("VIP_GetLicenseRemoteContextFC(\"/flash/sys/config/licensing/contextfile.rac\", 0, 5000174)")));
                    restore.RestoreLicense(archive.TargetAccess);
                }
                Assert.Equal("licence", _pec.Read("flash/sys/config/licensing/cmact_licenses/card.wbb"));
            }
            finally
            {
                _pec.Restart("");
            }
        }
    }
}
