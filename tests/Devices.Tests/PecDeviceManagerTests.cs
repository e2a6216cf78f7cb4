using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Autofac;
using RENLEZA.Core.Devices.DataAccess;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Services.Time;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using Xunit;

namespace Devices.Tests
{
    // The PEC device manager (050): created from the registered factory, connected, data points browsed, read and written.
    // Where the controller is needed, a listener answers one canned SOAP envelope.
    public class PecDeviceManagerTests
    {
        [Fact]
        public void PecDeviceIsCreatedAndConfiguredThroughTheDeviceRegistry()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterType<IpAddressProvider>().As<IDeviceAddressProvider>();
            // Registered as AC800PECControllerPlugin registers them (the plugin waits for its other services).
            builder.RegisterType<PecProvider>().As<IDeviceFactory>().SingleInstance();
            builder.Register(c => new PecServiceProviderFactory(c.Resolve<IComponentContext>()));
            builder.RegisterType<TimeProvider>().As<IDeviceService>().WithMetadata("DeviceType", "PEC").InstancePerDependency();
            using (var container = builder.Build())
            {
                IDeviceFactory factory = container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecManager.ManagerId);
                var configuration = (PecConfiguration)factory.GetDefaultConfiguration(PecManager.ManagerId);
                configuration.DeviceAddress = "127.0.0.1";
                configuration.SoapPort = 8081;
                var text = new StringWriter();
                new XmlSerializer(typeof(PecConfiguration)).Serialize(text, configuration);
                var stored = (PecConfiguration)factory.DeserializeConfiguration(XmlReader.Create(new StringReader(text.ToString())));

                using (var manager = (PecManager)factory.CreateManager(stored))
                {
                    Assert.Equal(configuration.DeviceId, manager.DeviceId);
                    Assert.Equal(new Uri("http://127.0.0.1:8081/"), manager.SoapUrl);
                    Assert.IsType<TimeProvider>(manager.ServiceProvider.GetDeviceService<TimeProvider>());
                    Assert.Throws<DeviceConfigurationException>(() => factory.GetDefaultConfiguration("other"));
                }
            }
        }

        [Fact]
        public void ConnectingToAnUnreachableControllerReportsNotReachable()
        {
            int port = FreePort();
            using (var manager = CreateManager(port))
            {
                var statuses = new List<DeviceStatusCode>();
                var reported = new ManualResetEvent(false);
                manager.StatusChange += (s, e) => { statuses.Add(e.StatusCode); reported.Set(); };

                manager.Connect();

                Assert.True(reported.WaitOne(20000));
                Assert.Equal(DeviceStatusCode.NotReachable, statuses[0]);
                Assert.False(manager.IsInitialized);
            }
        }

        [Fact]
        public void SignalsAreBrowsedIntoGroupsBySubgroup()
        {
            int port = FreePort();
            using (Answer(port, "<GetAllSignalsResponse xmlns=\"urn:pecv1-webservices\"><dTimestamp>0</dTimestamp><bInputSignals>false</bInputSignals><sigData>"
                + Signal(7, "Speed", "SoapDtDouble", 1, 0, true) + Signal(9, "Mode", "SoapDtInt16", 2, 3, false)
                + "</sigData><bMoreSignalsAvailable>false</bMoreSignalsAvailable></GetAllSignalsResponse>"))
            {
                IDataPointGroup root = new SimulinkDataBrowser(PecSoapSignalsProvider.Create("127.0.0.1", port)).Browse();

                var speed = root.GetGroup(100100).DataPointDescriptors.Single();
                Assert.Equal(7, speed.DataPointId);
                Assert.Equal(CTDataType.Double, speed.DataType);
                Assert.Equal(DPAccess.ReadWrite, speed.Access);
                var mode = root.GetGroup(100200).GetGroup(100203).DataPointDescriptors.Single();
                Assert.Equal(CTDataType.Int16, mode.DataType);
                Assert.Equal(DPAccess.ReadOnly, mode.Access);
            }
        }

        [Fact]
        public void ParameterValuesAreReadAndAMissingValueIsReportedAsFailed()
        {
            int port = FreePort();
            using (Answer(port, "<GetSignalValuesShortResponse xmlns=\"urn:pecv1-webservices\"><dTimestamp>1500000000</dTimestamp><sigReadShortData>"
                + "<SigShortInfo><uiGlobalId>7</uiGlobalId><dValue>-12</dValue></SigShortInfo><SigShortInfo><uiGlobalId>8</uiGlobalId><dValue>1</dValue></SigShortInfo>"
                + "</sigReadShortData></GetSignalValuesShortResponse>"))
            using (var manager = CreateManager(port))
            {
                var values = new Dictionary<int, object>();
                var done = new CountdownEvent(3);
                DataPointRequestHandler callback = (id, item, info) => { lock (values) values[id] = info.Status == DataRequestStatus.Success ? item.Value : info.Status; done.Signal(); };

                new PecSoapSignals(manager).GetSignalValuesShort(new[]
                {
                    new DPReadRequest(Descriptor(7, CTDataType.Int16), 7, callback),
                    new DPReadRequest(Descriptor(8, CTDataType.Boolean), 8, callback),
                    new DPReadRequest(Descriptor(9, CTDataType.Int32), 9, callback)
                }, true);

                Assert.True(done.Wait(20000));
                Assert.Equal((short)-12, values[7]);
                Assert.Equal(true, values[8]);
                Assert.Equal(DataRequestStatus.InternalException, values[9]);
            }
        }

        [Fact]
        public void WrittenParameterReportsTheValueTheControllerTook()
        {
            int port = FreePort();
            using (Answer(port, "<SetSignalValuesResponse xmlns=\"urn:pecv1-webservices\"><dTimestamp>1500000000</dTimestamp><sigWriteData>"
                + "<SigWriteInfo><uiGlobalId>7</uiGlobalId><dValueToWrite>500</dValueToWrite><dWrittenValue>100</dWrittenValue><eType>SoapDtInt16</eType></SigWriteInfo>"
                + "</sigWriteData></SetSignalValuesResponse>"))
            using (var manager = CreateManager(port))
            {
                DataRequestInfo result = null;
                IDataPointValueItem written = null;
                var done = new ManualResetEvent(false);
                DataPointRequestHandler callback = (id, item, info) => { written = item; result = info; done.Set(); };

                new PecSoapSignals(manager).SetSignalValues(new[]
                {
                    new DPWriteRequest(Descriptor(7, CTDataType.Int16), 1, callback, (short)500)
                }, true);

                Assert.True(done.WaitOne(20000));
                Assert.Equal(DataRequestStatus.InvalidValue, result.Status);
                Assert.Equal((short)100, written.Value);
            }
        }

        // Read and written asynchronously (outside the production environment), an answer without signal data fails the
        // requests and reports a write error.
        [Fact]
        public void AnswerWithoutSignalDataFailsTheAsyncRequestsAndReportsAWriteError()
        {
            int port = FreePort();
            using (PecSubscriptionTests.Serve(port, new Dictionary<string, string>
            {
                { "GetSignalValuesShort", "<GetSignalValuesShortResponse xmlns=\"urn:pecv1-webservices\"><dTimestamp>1500000000</dTimestamp></GetSignalValuesShortResponse>" },
                { "SetSignalValues", "<SetSignalValuesResponse xmlns=\"urn:pecv1-webservices\"><dTimestamp>1500000000</dTimestamp></SetSignalValuesResponse>" }
            }))
            using (var manager = CreateManager(port))
            {
                var signals = new PecSoapSignals(manager);
                var states = new List<DeviceStatusCode>();
                signals.PecSoapConnectionEvent += (s, e) => { lock (states) states.Add(e.StatusCode); };
                var results = new List<DataRequestStatus>();
                var done = new CountdownEvent(2);
                DataPointRequestHandler callback = (id, item, info) => { lock (results) results.Add(info.Status); done.Signal(); };

                signals.GetSignalValuesShort(new[] { new DPReadRequest(Descriptor(7, CTDataType.Int16), 7, callback) }, false);
                signals.SetSignalValues(new[] { new DPWriteRequest(Descriptor(8, CTDataType.Int16), 8, callback, (short)5) }, false);

                Assert.True(done.Wait(20000));
                Assert.Equal(2, results.Count(r => r == DataRequestStatus.InternalException));
                Assert.Equal(2, states.Count(c => c == DeviceStatusCode.WriteError));
            }
        }

        [Fact]
        public void ControllerFaultOnReadFailsTheRequestAndReportsTheFaultCodes()
        {
            int port = FreePort();
            using (Answer(port, "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>unknown signal</faultstring><detail>"
                + "<eErrorCode>SoapSignalModule</eErrorCode><eSubErrorCode>SoapSignalGlobalIdFault</eSubErrorCode></detail></soap:Fault>", 500))
            using (var manager = CreateManager(port))
            {
                PecSoapExceptionEventArgs fault = null;
                EventHandler<PecSoapExceptionEventArgs> onFault = (s, e) => fault = e;
                DataRequestInfo result = null;
                var done = new ManualResetEvent(false);
                PecSoapExceptionCheck.PecSoapExceptionEvent += onFault;
                try
                {
                    new PecSoapSignals(manager).GetSignalValuesShort(new[]
                    {
                        new DPReadRequest(Descriptor(70, CTDataType.Int16), 70, (id, item, info) => { result = info; done.Set(); })
                    }, true);

                    Assert.True(done.WaitOne(20000));
                }
                finally
                {
                    PecSoapExceptionCheck.PecSoapExceptionEvent -= onFault;
                }
                Assert.Equal(DataRequestStatus.InternalException, result.Status);
                Assert.Equal(ErrorCode.SoapSignalModule, fault.ErrorCode);
                Assert.Equal(SubErrorCode.SoapSignalGlobalIdFault, fault.SubErrorCode);
            }
        }

        private static PecManager CreateManager(int port)
        {
            var configuration = new PecConfiguration("pec-" + port, "PEC " + port) { DeviceAddress = "127.0.0.1", SoapPort = port, OpcDAConnectionString = "" };
            return new PecManager(configuration, new PecServiceProvider(new Lazy<IDeviceService>[0]), new IpAddressProvider());
        }

        private static PecDPDescriptor Descriptor(int id, CTDataType type)
        {
            return new PecDPDescriptor(id) { DataType = type, QualifiedName = id.ToString() };
        }

        private static string Signal(int id, string name, string type, int group, int subGroup, bool writeable)
        {
            return string.Format("<SigFullInfo><uiGlobalId>{0}</uiGlobalId><sName>{1}</sName><sUnit/><eType>{2}</eType><uiSize>8</uiSize><dValue>0</dValue>"
                + "<dDefaultValue>0</dDefaultValue><dMin>0</dMin><dMax>10</dMax><dStep>1</dStep><uiGroup>{3}</uiGroup><uiSubGroup>{4}</uiSubGroup>"
                + "<bWriteable>{5}</bWriteable><bColdRetain>false</bColdRetain></SigFullInfo>", id, name, type, group, subGroup, writeable ? "true" : "false");
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Answers every request on the port with the one canned SOAP body.
        private static IDisposable Answer(int port, string body, int status = 200)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            byte[] envelope = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>");
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        context.Response.StatusCode = status;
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
