using System.Collections.Generic;
using DRAVEVIO.CT.PecTool.Core;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.BL.Core.Target.Services;
using Xunit;

namespace Configurator.Tests
{
    /// <summary>Reboot IO devices as the controller node runs it, against the stand-in.</summary>
    [Collection("StandIn")]
    public class IoUpdateTests
    {
        private readonly StandIn _pec;
        public IoUpdateTests(StandIn pec) { _pec = pec; }

        // the active links of the controller's FPGA configuration, run by the program's operation runner: each link's status
        // panel row goes once the controller reports the link updated
        [Fact]
        public void RebootIoDevicesEndsWithTheLinksRowsGone()
        {
            var files = ArchiveBuilder.Pec800Files();
            files["flash/sys/config/FpgaConfig.xml"] = "<Configuration><Header Name=\"fpga\" Descr=\"FPGA configuration\" /><Commands><Command Routine=\"FPGA_RegisterFileToDeviceLinkMapping\""
                + " Descr=\"IO\" Execute=\"1\" EvalRet=\"1\" Arg0=\"/flash/sys/config/io.fpf\" Arg1=\"0xA\" Arg2=\"0\" /></Commands></Configuration>";
            _pec.Holds(files);
            var rows = new List<string>();
            var runner = new OperationRunner();
            runner.StatusControlEvent += (s, e) =>
            {
                lock (rows)
                    if (e.EventType == StatusControlEventType.Add) rows.Add(e.Identification);
                    else if (e.EventType == StatusControlEventType.Remove) rows.Remove(e.Identification);
            };
            using (var pec = PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1"))
            {
                pec.Open();
                Assert.Equal(0xAu, pec.GetAllActiveDeviceLinks());
                runner.RunOperation(pec.ServicesProvider.GetService<IDownloadService>().UpdateAndRebootIo(pec.GetAllActiveDeviceLinks())); // as UpdateManager runs it
            }
            Assert.Empty(rows);
        }
    }
}
