using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Autofac;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using Xunit;

namespace Devices.Tests
{
    // The PEC data provider (050): signals browsed over SOAP, a subscribed data point polled with GetSignalValuesShort;
    // the OPC (ControlIT) side stays idle without a connection string.
    public class PecSubscriptionTests
    {
        [Fact]
        public void ASubscribedDataPointIsPolledFromTheController()
        {
            int port = FreePort();
            var answers = new Dictionary<string, string>
            {
                { "GetAllSignals", "<GetAllSignalsResponse xmlns=\"urn:pecv1-webservices\"><dTimestamp>0</dTimestamp><bInputSignals>false</bInputSignals><sigData>"
                    + "<SigFullInfo><uiGlobalId>7</uiGlobalId><sName>Speed</sName><sUnit/><eType>SoapDtDouble</eType><uiSize>8</uiSize><dValue>0</dValue><dDefaultValue>0</dDefaultValue>"
                    + "<dMin>0</dMin><dMax>100</dMax><dStep>1</dStep><uiGroup>1</uiGroup><uiSubGroup>0</uiSubGroup><bWriteable>true</bWriteable><bColdRetain>false</bColdRetain></SigFullInfo>"
                    + "</sigData><bMoreSignalsAvailable>false</bMoreSignalsAvailable></GetAllSignalsResponse>" },
                { "GetSignalValuesShort", "<GetSignalValuesShortResponse xmlns=\"urn:pecv1-webservices\"><dTimestamp>1500000000</dTimestamp><sigReadShortData>"
                    + "<SigShortInfo><uiGlobalId>7</uiGlobalId><dValue>42.5</dValue></SigShortInfo></sigReadShortData></GetSignalValuesShortResponse>" },
                { "GetSoapInfo", "<GetSoapInfoResponse xmlns=\"urn:pecv1-webservices\"><sVersion>1.0</sVersion><iNumberOfSockets>4</iNumberOfSockets><iTimeout>30</iTimeout></GetSoapInfoResponse>" }
            };
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<IpAddressProvider>().As<IDeviceAddressProvider>();
            builder.RegisterType<PecProvider>().As<IDeviceFactory>().SingleInstance();
            builder.Register(c => new PecServiceProviderFactory(c.Resolve<IComponentContext>()));
            using (var container = builder.Build())
            using (Serve(port, answers))
            {
                IDeviceFactory factory = container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecManager.ManagerId);
                var configuration = (PecConfiguration)((PecProvider)factory).GetDefaultConfigurationWithoutOPC(PecManager.ManagerId);
                configuration.DeviceAddress = "127.0.0.1";
                configuration.SoapPort = port;
                using (var manager = (PecManager)factory.CreateManager(configuration))
                {
                    var simulink = new SimulinkDataHandler(manager);
                    simulink.Connect();
                    using (var provider = new PecDataProvider(manager, simulink))
                    {
                        var values = new List<object>();
                        var polled = new ManualResetEvent(false);
                        IDataPoint speed = provider.GetDataPoint(7);
                        speed.ValueChanged += (dp, item) => { lock (values) values.Add(item.Value); polled.Set(); };
                        ISubscriptionGroup group = provider.CreateSubscriptionGroup();
                        group.AddSubscription(provider.CreateSubscription(speed));
                        group.IsActive = true;

                        Assert.True(polled.WaitOne(20000));
                        Assert.Equal(42.5, values[0]);
                        Assert.Equal(ConnectionStatus.Unused, manager.GetConnectionStatus(PecDataProvider.OpcSourceId));
                    }
                    simulink.Disconnect();
                }
            }
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Answers each SOAP call with the canned body of the first operation its request names.
        internal static IDisposable Serve(int port, IDictionary<string, string> answers, List<string> requests = null)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                        if (requests != null) lock (requests) requests.Add(request);
                        string body = answers.Where(a => request.Contains("<" + a.Key) || request.Contains(":" + a.Key)).Select(a => a.Value).FirstOrDefault();
                        context.Response.StatusCode = body == null ? 500 : 200;
                        byte[] envelope = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                            + (body ?? "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>not served</faultstring></soap:Fault>") + "</soap:Body></soap:Envelope>");
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.OutputStream.Write(envelope, 0, envelope.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }
}
