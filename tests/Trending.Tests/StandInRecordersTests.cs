using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using Xunit;

namespace Trending.Tests
{
    // The controller stand-in's recorders as the program's PEC services (050) list, configure and read them, from the
    // stand-in as it starts (its flash holding signals 7 = 1.5 and 8): the program configures the first transient recorder
    // with signal 7, triggers it and reads its latest log; it configures the first fast-trend recorder with signal 7, starts
    // it and records the values written to it.
    public class StandInRecordersTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void TransientRecorderConfiguredByTheProgramIsTriggeredAndItsLatestLogRead()
        {
            Connected((controller, manager) =>
            {
                var trec = manager.ServiceProvider.GetDeviceServices<IDeviceService>().OfType<ITrecManager>().Single();
                var recorder = trec.GetRecorders().Cast<ITransientRecorder>().First();
                var configuration = recorder.GetCurrentConfigurationClone();
                configuration.RecordedDataPoints.Add(new ListedDataPoint(0, manager.DataProvider.GetDescriptor(7)));
                DataRequestStatus? configured = null;
                trec.SetConfiguration(configuration, result => configured = result.Status);
                WaitFor(() => configured != null);
                Assert.Equal(DataRequestStatus.Success, configured);

                trec.TriggerRecorder(recorder.RecorderId);
                TrecLogInformationCollection infos = null;
                WaitFor(() => { trec.ReadStoredLogInformation(recorder.RecorderId, (r, i) => infos = i); Thread.Sleep(200); return infos != null && infos.Count > 0; });
                TrecLogGroup read = null;
                trec.ReadLogs(infos.GetByIndex(infos.Count - 1), (status, r, logs) => read = logs);
                WaitFor(() => read != null);

                var log = read.Cast<IDataPointLog>().Single();
                Assert.Equal("Signal7", log.LoggedDataPoint.Descriptor.Name);
                Assert.Equal(1.5, Convert.ToDouble(log.GetBufferedItems(log.LastTimestamp, 1).First.Value));
                Assert.InRange(read.LogInformation.TriggerTime, log.FirstTimestamp, log.LastTimestamp); // its pretrigger samples before the trigger mark
            });
        }

        [Fact]
        public void FastTrendRecorderConfiguredByTheProgramSamplesTheWrittenValues()
        {
            Connected((controller, manager) =>
            {
                var trend = manager.ServiceProvider.GetDeviceServices<IDeviceService>().OfType<IFastTrendingRecorderManager>().Single();
                var recorder = trend.GetRecorders().Cast<IFastTrendingRecorder>().First();
                var configuration = recorder.GetCurrentConfigurationClone();
                configuration.RecordedDataPoints.Add(new ListedDataPoint(0, manager.DataProvider.GetDescriptor(7)));
                DataRequestStatus? configured = null;
                trend.SetConfiguration(configuration, result => configured = result.Status);
                WaitFor(() => configured != null);
                Assert.Equal(DataRequestStatus.Success, configured);

                recorder.StartRecorder(_folder);
                Func<object> last = () => recorder.GetRecordedData().Cast<IDataPointLog>().Select(l => l.IsEmpty ? null : l.GetBufferedItems(l.LastTimestamp, 1).First.Value).SingleOrDefault();
                WaitFor(() => Equals(last(), 1.5));
                controller.SetSignal(2.25);
                WaitFor(() => Equals(last(), 2.25));
                recorder.StopRecorder(true);
            });
        }

        // Both fast-trend recorders configured before the controller answers the first: each status handler hears of its own
        // recorder.
        [Fact]
        public void FastTrendRecordersConfiguredTogetherEachReportToTheirOwnHandler()
        {
            Connected((controller, manager) =>
            {
                var trend = manager.ServiceProvider.GetDeviceServices<IDeviceService>().OfType<IFastTrendingRecorderManager>().Single();
                var recorders = trend.GetRecorders().Cast<IFastTrendingRecorder>().Take(2).ToArray();
                var heard = new RENLEZA.Devices.Services.FastTrending.ConfigurationRequestResult[2];
                for (var i = 0; i < 2; i++)
                {
                    var configuration = recorders[i].GetCurrentConfigurationClone();
                    configuration.RecordedDataPoints.Add(new ListedDataPoint(0, manager.DataProvider.GetDescriptor(7 + i)));
                    var index = i;
                    trend.SetConfiguration(configuration, result => heard[index] = result);
                }
                WaitFor(() => heard[0] != null && heard[1] != null);

                Assert.Equal(recorders.Select(r => r.RecorderId), heard.Select(h => h.Recorder.RecorderId));
                Assert.All(heard, h => Assert.Equal(DataRequestStatus.Success, h.Status));
            });
        }

        // A transient recorder configured on the controller by another program is read back by the service's cyclic
        // read, also where the service was made before the device connected.
        [Fact]
        public void TransientRecorderConfiguredOutsideTheProgramIsReadBackWhenTheServiceWasMadeBeforeConnecting()
        {
            ITrecManager trec = null;
            Connected((controller, manager) =>
            {
                var recorder = trec.GetRecorders().Cast<ITransientRecorder>().First();
                controller.SetTransientRecorderSamples(recorder.RecorderId, 400);
                WaitFor(() => recorder.GetCurrentConfigurationClone().LogSize == 400);
            }, manager => trec = manager.ServiceProvider.GetDeviceServices<IDeviceService>().OfType<ITrecManager>().Single());
        }

        // The stand-in as it starts, over a flash whose signals file holds signal 7 at 1.5 and signal 8, and a PEC device
        // made by the registered factory, connected to it (after beforeConnect, where given, had the device).
        private void Connected(Action<ControllerStandIn, PecManager> act, Action<PecManager> beforeConnect = null)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<IpAddressProvider>().As<IDeviceAddressProvider>();
            builder.RegisterModule(new AC800PECControllerPlugin());
            builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
            Directory.CreateDirectory(Path.Combine(_folder, "flash", "data"));
            File.WriteAllText(Path.Combine(_folder, "flash", "data", "signals.xml"), "<Signals xmlns=\"urn:pecv1-webservices\">"
                + "<FullSignalInfo><uiGlobalId>7</uiGlobalId><dValue>1.5</dValue></FullSignalInfo><FullSignalInfo><uiGlobalId>8</uiGlobalId></FullSignalInfo></Signals>");
            using (var controller = new ControllerStandIn(Path.Combine(_folder, "flash")))
            using (var container = builder.Build())
            {
                var factory = (PecProvider)container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecManager.ManagerId);
                var configuration = (PecConfiguration)factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
                configuration.DeviceAddress = "127.0.0.1";
                configuration.SoapPort = controller.SoapPort;
                using (var manager = (PecManager)factory.CreateManager(configuration))
                {
                    if (beforeConnect != null) beforeConnect(manager);
                    manager.Connect();
                    WaitFor(() => manager.IsInitialized);
                    act(controller, manager);
                }
            }
        }

        private static void WaitFor(Func<bool> condition)
        {
            for (var wait = Stopwatch.StartNew(); !condition() && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(50))
                System.Windows.Forms.Application.DoEvents();
            Assert.True(condition());
        }
    }
}
