using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Autofac;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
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
    // The controller stand-in's recorders as the program's PEC services (050) list and read them: a transient recorder
    // configured with signal 7 lists it as the controller's own signal; a fast-trend recorder of signal 7 samples the
    // values written to it.
    public class StandInRecordersTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void ConfiguredTransientRecorderListsItsSignalAsTheControllers()
        {
            Connected("<ConfigureTransRecCfg xmlns=\"urn:pecv1-webservices\"><uiRecorderId>1</uiRecorderId><ConfigCfg><SampleConfig><uiNumSamples>100</uiNumSamples><uiNumDec>1</uiNumDec>"
                + "<uiNumPretrig>10</uiNumPretrig></SampleConfig><SignalConfig><bEnabled>true</bEnabled><uiChannel>0</uiChannel><uiGlobalId>7</uiGlobalId></SignalConfig></ConfigCfg></ConfigureTransRecCfg>",
                (controller, manager) =>
                {
                    var recorder = manager.ServiceProvider.GetDeviceServices<IDeviceService>().OfType<ITrecManager>().Single().GetRecorders().Cast<ITransientRecorder>().Single();
                    var point = recorder.GetCurrentConfigurationClone().RecordedDataPoints.Single().MonitoredDataPoint;
                    Assert.Equal(7, point.DataPointId);
                    Assert.Equal("Signal7", point.Name);
                });
        }

        [Fact]
        public void RecordingFastTrendRecorderSamplesTheWrittenValues()
        {
            Connected("<ConfigureTrendRec xmlns=\"urn:pecv1-webservices\"><uiRecorderId>1</uiRecorderId><Config><SampleConfig><uiNumSamples>20</uiNumSamples><uiNumDec>1</uiNumDec></SampleConfig>"
                + "<SignalConfig><bEnabled>true</bEnabled><uiChannel>0</uiChannel><uiGlobalId>7</uiGlobalId></SignalConfig></Config></ConfigureTrendRec>",
                (controller, manager) =>
                {
                    var recorder = manager.ServiceProvider.GetDeviceServices<IDeviceService>().OfType<IFastTrendingRecorderManager>().Single().GetRecorders().Cast<IFastTrendingRecorder>().Single();
                    recorder.StartRecorder(_folder);
                    Func<object> last = () => recorder.GetRecordedData().Cast<IDataPointLog>().Select(l => l.IsEmpty ? null : l.GetBufferedItems(l.LastTimestamp, 1).First.Value).SingleOrDefault();
                    WaitFor(() => Equals(last(), 1.5));
                    controller.SetSignal(2.25);
                    WaitFor(() => Equals(last(), 2.25));
                    recorder.StopRecorder(true);
                });
        }

        // The stand-in with signal 7 at 1.5 and a recorder configured by the given SOAP request, and a PEC device made by
        // the registered factory, connected to it.
        private void Connected(string configure, Action<ControllerStandIn, PecManager> act)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<IpAddressProvider>().As<IDeviceAddressProvider>();
            builder.RegisterModule(new AC800PECControllerPlugin());
            builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
            using (var controller = new ControllerStandIn(Path.Combine(_folder, "flash")))
            using (var container = builder.Build())
            {
                controller.SetSignal(1.5);
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    client.UploadData("http://127.0.0.1:" + controller.SoapPort + "/", Encoding.UTF8.GetBytes(
                        "<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + configure + "</soap:Body></soap:Envelope>"));
                }
                var factory = (PecProvider)container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecManager.ManagerId);
                var configuration = (PecConfiguration)factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
                configuration.DeviceAddress = "127.0.0.1";
                configuration.SoapPort = controller.SoapPort;
                using (var manager = (PecManager)factory.CreateManager(configuration))
                {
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
