using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using ICSharpCode.SharpZipLib.Zip;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using Xunit;

namespace Devices.Tests
{
    // A controller's signals and events held in its flash (the controller stand-in, stubs/PecController, over a flash
    // written as its README says): Export runtime data (046) writes them; a value written and stored on flash is
    // read again after the controller restarts.
    public class StandInFlashSignalsTests
    {
        private const string Signals = "<Signals xmlns=\"urn:pecv1-webservices\">"
            + "<FullSignalInfo><uiGlobalId>1</uiGlobalId><sName>MotorSpeedRef</sName><sUnit>rpm</sUnit><eType>SoapDtDouble</eType><dValue>1500</dValue>"
            + "<dMin>0</dMin><dMax>3000</dMax><uiGroup>1</uiGroup><bWriteable>true</bWriteable></FullSignalInfo>"
            + "<FullSignalInfo><uiGlobalId>2</uiGlobalId><sName>DcLinkVoltage</sName><sUnit>V</sUnit><eType>SoapDtSingle</eType><uiSize>4</uiSize><dValue>650.5</dValue>"
            + "<uiGroup>1</uiGroup><bWriteable>false</bWriteable></FullSignalInfo></Signals>";

        [Fact]
        public void SignalsAndEventsOfTheFlashAreExportedAndAStoredValueOutlastsARestart()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), flash = Path.Combine(root, "flash"), zip = Path.Combine(root, "runtime.zip");
            Directory.CreateDirectory(Path.Combine(flash, "data"));
            Directory.CreateDirectory(Path.Combine(flash, "log"));
            File.WriteAllText(Path.Combine(flash, "data", "signals.xml"), Signals);
            File.WriteAllText(Path.Combine(flash, "log", "events.txt"), "1;1;Overtemp;SoapEventClass-Alarm;SoapEventTrigger-Raising\n");
            int port = PecSubscriptionTests.FreePort();
            string args = string.Format("--flash \"{0}\" --soap-port {1} --ftp-port {2} --telnet-port {3} --udp-port {4}", flash, port, PecSubscriptionTests.FreePort(), PecSubscriptionTests.FreePort(), PecSubscriptionTests.FreePort());
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<IpAddressProvider>().As<IDeviceAddressProvider>();
            builder.RegisterModule(new AC800PECControllerPlugin());
            builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
            builder.RegisterModule(new RENLEZA.Devices.Services.ReadLog.ReadLogProviderPlugin());
            builder.RegisterModule(new RENLEZA.Devices.Services.ResourceInfo.ResourceInfoPlugin());
            using (var container = builder.Build())
            {
                var standIn = Start(args);
                try
                {
                    using (var manager = Connect(container, port))
                    {
                        new OfflineDataProcessing().CreateSaveOfflineDataOperation(manager, zip).Execute();
                        using (var archive = new ZipFile(zip))
                        {
                            string snapshot = Read(archive, "Parameters/Parameters.snapshot"), events = Read(archive, "Alarms and Events/Events.bin");
                            Assert.Contains("name=\"MotorSpeedRef\"", snapshot);
                            Assert.Contains("<data-point id=\"1\" ts=", snapshot);
                            Assert.Contains("val=\"650.5\"", snapshot);
                            Assert.Contains("Overtemp", events); // the logged and pending events as the offline event service reads them
                        }

                        var written = new ManualResetEvent(false);
                        var descriptor = manager.DataProvider.GetDescriptors(new[] { 1 }).Single();
                        manager.DataProvider.WriteDataPoint(new DPWriteRequest(descriptor, 1, (id, item, info) => written.Set(), 1800.0));
                        Assert.True(written.WaitOne(20000));
                        var stored = new ManualResetEvent(false);
                        manager.DataProvider.SignalsOnFlashStoredEvent += (s, e) => stored.Set();
                        manager.DataProvider.StoreSignalsOnFlashAsync();
                        Assert.True(stored.WaitOne(20000));
                    }

                    standIn.Kill();
                    standIn.WaitForExit();
                    standIn = Start(args);
                    using (var manager = Connect(container, port))
                    {
                        object value = null;
                        var read = new ManualResetEvent(false);
                        manager.DataProvider.ReadDataPointValue(1, (id, item, info) => { value = item.Value; read.Set(); });
                        Assert.True(read.WaitOne(20000));
                        Assert.Equal(1800.0, value);
                    }
                }
                finally
                {
                    standIn.Kill();
                    Directory.Delete(root, true);
                }
            }
        }

        private static Process Start(string args)
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("PEC stand-in", process.StandardOutput.ReadLine());
            return process;
        }

        private static PecManager Connect(IContainer container, int port)
        {
            var factory = (PecProvider)container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecManager.ManagerId);
            var configuration = (PecConfiguration)factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
            configuration.DeviceAddress = "127.0.0.1";
            configuration.SoapPort = port;
            var manager = (PecManager)factory.CreateManager(configuration);
            var connected = new ManualResetEvent(false);
            manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
            manager.Connect();
            Assert.True(connected.WaitOne(20000));
            return manager;
        }

        private static string Read(ZipFile archive, string name)
        {
            using (var reader = new StreamReader(archive.GetInputStream(archive.GetEntry(name))))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
