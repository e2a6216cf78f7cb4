using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core;
using PECConfigurator.PecScanner.BL;
using RENLEZA.Core.Environment;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Win.UI.AC800PEC;
using RENLEZA.Win.UI.AC800PEC.PecScanner;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using Xunit;

namespace MainProgram.Tests
{
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class ControllerConnectionTests
    {
        // Controllers > Add controller, whose general services (SoapPort-1) answer while its signals port (SoapPort) refuses:
        // the device information is read, the signals can't be browsed, and the controller is read again later
        // (this once ended the program from a pool thread)
        [Fact]
        public void ControllerWhoseSignalPortRefusesIsReadAgainLater()
        {
            int port = ModuleTabsTests.FreePort();
            string flash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(flash);
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            string args = string.Format("\"{0}\" --flash \"{1}\" --soap-port {2} --ftp-port {3} --telnet-port {4} --udp-port {5}", exe, flash, port, ModuleTabsTests.FreePort(), ModuleTabsTests.FreePort(), ModuleTabsTests.FreePort());
            var calls = new List<string>();
            using (var standIn = Process.Start(new ProcessStartInfo("mono", args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    standIn.OutputDataReceived += (s, e) => { lock (calls) calls.Add(e.Data ?? ""); };
                    standIn.BeginOutputReadLine();
                    Thread.Sleep(1000);
                    var configuration = new PecConfiguration("pec-refused", "PEC refused") { DeviceAddress = "127.0.0.1", SoapPort = port + 1, OpcDAConnectionString = "" };
                    using (var manager = new PecManager(configuration, new PecServiceProvider(new Lazy<IDeviceService>[0]), new IpAddressProvider()))
                    {
                        var notReachable = new ManualResetEvent(false);
                        manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.NotReachable) notReachable.Set(); };
                        manager.Connect();

                        Assert.True(notReachable.WaitOne(20000));
                        Thread.Sleep(7000); // the retry interval
                        Assert.False(manager.IsInitialized);
                        lock (calls)
                        {
                            Assert.True(calls.FindAll(c => c.EndsWith(" GetSoapInfo")).Count >= 2, string.Join("\n", calls));
                        }
                    }
                }
                finally
                {
                    standIn.Kill();
                    Directory.Delete(flash, true);
                }
            }
        }

        private class FoundPec : IPec
        {
            public string Hardware { get { return "PEC800"; } }
            public string ProtocolVersion { get { return "2.0"; } }
            public PecNetInterface[] NetInterfaces { get { return new[] { ActiveNetInterface }; } }
            public PecNetInterface ActiveNetInterface { get { return new PecNetInterface("00:11:22:33:44:77", "10.99.0.6", "255.0.0.0", "0.0.0.0"); } }
            public void UpdateNetSettings(bool checkIpAddress) { }
            public void LetBlinkLed() { }
            public void Reboot() { }
        }

        private class OneFound : IPecScanner, IPecCreator
        {
            public IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout) { return new PecScanResult[1]; }
            public IPec CreateFor(PecScanResult scanResult) { return new FoundPec(); }
        }

        // Controllers > Scan controllers: a controller found on the network and ticked is added to the project by its IP address
        [Fact]
        public void ScannedControllerTickedIsAdded()
        {
            var bootstraper = new Bootstraper();
            try
            {
                bootstraper.Init();
                var environment = bootstraper.Resolve<ICTEnvironment>();
                var handler = new PecRegistryHandler(environment, MainPecTargetList.GetInstance(),
                    bootstraper.Resolve<IOfflineDataProcessing>(), bootstraper.Resolve<OperationRunner>());
                var scanner = new OneFound();
                using (var form = new ScannedPECForm(handler, scanner, scanner))
                {
                    form.Show();
                    var add = (Button)form.Controls.Find("buttonAdd", true)[0];
                    for (int i = 0; i < 250 && !add.Enabled; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    var grid = (DataGridView)form.Controls.Find("dataGridView1", true)[0];
                    grid["Add", 0].Value = true;
                    add.PerformClick();
                }
                Assert.True(environment.DeviceRegistry.ContainsDevice("10.99.0.6"));
                handler.Remove((IOnlineCombinedPecTarget)MainPecTargetList.GetInstance().Find("10.99.0.6"));
            }
            finally
            {
                bootstraper.Dispose();
            }
        }

        private class OtherMacFound : IPecScanner, IPecCreator, IPec
        {
            public IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout) { return new PecScanResult[1]; }
            public IPec CreateFor(PecScanResult scanResult) { return this; }
            public string Hardware { get { return "PEC800"; } }
            public string ProtocolVersion { get { return "2.0"; } }
            public PecNetInterface[] NetInterfaces { get { return new[] { ActiveNetInterface }; } }
            public PecNetInterface ActiveNetInterface { get { return new PecNetInterface("00:11:22:33:44:77", "127.0.0.1", "255.0.0.0", "0.0.0.0"); } }
            public void UpdateNetSettings(bool checkIpAddress) { }
            public void LetBlinkLed() { }
            public void Reboot() { }
        }

        // Controllers > Scan controllers: a controller found at an address where another controller (another MAC address)
        // answers is shown as not reachable when the check ends, instead of being verified for ever
        [Fact]
        public void ScannedControllerAnsweredWithAnotherMacIsShownNotReachable()
        {
            string flash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(flash);
            int soap;
            var bootstraper = new Bootstraper();
            using (var standIn = ModuleTabsTests.StartStandIn(flash, out soap)) // MAC address 00:11:22:33:44:55
            {
                try
                {
                    bootstraper.Init();
                    var handler = new PecRegistryHandler(bootstraper.Resolve<ICTEnvironment>(), MainPecTargetList.GetInstance(),
                        bootstraper.Resolve<IOfflineDataProcessing>(), bootstraper.Resolve<OperationRunner>());
                    var scanner = new OtherMacFound();
                    using (var form = new ScannedPECForm(handler, scanner, scanner))
                    {
                        form.Show();
                        var rescan = (Button)form.Controls.Find("buttonRescan", true)[0];
                        ProjectTreeJobTests.Pump(() => rescan.Enabled && rescan.Text == "Rescan", 60);
                        ProjectTreeJobTests.Pump(() => false, 1);
                        var grid = (DataGridView)form.Controls.Find("dataGridView1", true)[0];
                        Assert.Equal("Controller is not reachable by TCP/IP", grid["Status", 0].ToolTipText);
                    }
                }
                finally
                {
                    bootstraper.Dispose();
                    standIn.Kill();
                    Directory.Delete(flash, true);
                }
            }
        }
    }
}
