using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
using DRAVEVIO.CT.Plugins.DeviceReportingXml;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
using RENLEZA.Framework.Plugins.Devices;
using Xunit;

namespace Tabs.Tests
{
    public class DeviceReportingTests
    {
        // Device Reporting tab's "fetch" (025 DeviceReportingProvider, as 079 calls it): for each ticked controller a
        // PEC manager is made through the registry, its complete data fetched over SOAP, and the entries reported once.
        [Fact]
        public void CompleteDataOfTickedControllersIsReported()
        {
            int port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() => Answer(listener)) { IsBackground = true }.Start();
            try
            {
                var provider = new DeviceReportingProvider();
                provider.Init(new Lazy<IDeviceRegistry>(() => new PecRegistry(port)));
                List<DeviceReportingEntry> entries = null;
                var received = new ManualResetEvent(false);
                provider.CompleteDataReceived += (s, e) => { entries = e.Entries.ToList(); received.Set(); };

                provider.GetCompleteDataXmlAllPecs(new[] { "127.0.0.1" });

                Assert.True(received.WaitOne(20000));
                Assert.Equal("127.0.0.1", entries.Single().IpAddress);
                Assert.True(entries.Single().HasData);
            }
            finally
            {
                listener.Stop();
            }
        }

        private const string Ns = " xmlns=\"urn:pecv1-webservices\"";

        private static readonly Dictionary<string, string> Answers = new Dictionary<string, string>
        {
            { "GetResourceInfo", "<GetResourceInfoResponse" + Ns + "><MemInfo><TotalSize>100</TotalSize><FreeSize>40</FreeSize><UsedSize>60</UsedSize></MemInfo>"
                + "<DiscInfo><TotalSize>10</TotalSize><FreeSize>5</FreeSize><UsedSize>5</UsedSize>"
                + "<UsedDiscInfo><ApplSize>1</ApplSize><DataSize>2</DataSize><FpgaSize>1</FpgaSize><SystemSize>1</SystemSize></UsedDiscInfo></DiscInfo></GetResourceInfoResponse>" },
            { "GetApplicationInfo", "<GetApplicationInfoResponse" + Ns + "><ApplicationInfo><CAInfo><Description>Converter</Description><Version>3.2</Version></CAInfo></ApplicationInfo></GetApplicationInfoResponse>" },
            { "GetCompleteData", "<GetCompleteDataResponse" + Ns + "><CompleteData/></GetCompleteDataResponse>" },
            { "GetControllerType", "<GetControllerTypeResponse" + Ns + "><ControllerType>PEC800</ControllerType></GetControllerTypeResponse>" }
        };

        private static void Answer(HttpListener listener)
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                    string body = Answers.Where(a => request.Contains("<" + a.Key) || request.Contains(":" + a.Key)).Select(a => a.Value).FirstOrDefault()
                        ?? "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>not served</faultstring></soap:Fault>";
                    context.Response.StatusCode = body.StartsWith("<soap:Fault") ? 500 : 200;
                    byte[] envelope = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.OutputStream.Write(envelope, 0, envelope.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        // Stand-in for the program's device registry: its PEC factory makes managers with the reporting service
        // on the test's SOAP port.
        internal sealed class PecRegistry : IDeviceRegistry, IDeviceFactory
        {
            private readonly int _port;
            public PecRegistry(int port) { _port = port; }
            public event EventHandler<DeviceManagerEventArgs> DeviceRegistered { add { } remove { } }
            public event EventHandler<DeviceManagerEventArgs> DeviceRemoved { add { } remove { } }
            public RENLEZA.Framework.Plugins.Units.IUnitHandler ActiveUnit { get { return null; } }
            public void RegisterDevice(IDeviceManager manager) { }
            public void DeregisterDevice(IDeviceManager manager) { }
            public bool ContainsDevice(string deviceId) { return false; }
            public IDeviceManager GetDeviceManager(string deviceId) { return null; }
            public IList<IDeviceManager> GetRegisteredDevices() { return new List<IDeviceManager>(); }
            public IDeviceFactory GetDeviceFactory(string deviceManagerId) { return deviceManagerId == PecManager.ManagerId ? this : null; }
            public bool SupportsDevice(string deviceManagerId) { return deviceManagerId == PecManager.ManagerId; }
            public IDeviceManager CreateManager(IDeviceConfiguration configuration)
            {
                return new PecManager((PecConfiguration)configuration, new PecServiceProvider(new[] { new Lazy<IDeviceService>(() => new PecDeviceReportingService()) }), new IpAddressProvider());
            }
            public IDeviceConfiguration GetDefaultConfiguration(ISupportedDeviceInfo targetDevice) { return GetDefaultConfiguration(targetDevice.DeviceManagerId); }
            public IDeviceConfiguration GetDefaultConfiguration(string deviceManagerId) { return new PecConfiguration("pec", "pec") { SoapPort = _port, OpcDAConnectionString = "" }; }
            public IDeviceConfiguration DeserializeConfiguration(XmlReader reader) { throw new NotSupportedException(); }
            public IDeviceConfiguration GetDefaultConfigurationWithoutOPC(string deviceManagerId) { return GetDefaultConfiguration(deviceManagerId); }
            public IList<ISupportedDeviceInfo> GetSupportedDevices() { return new List<ISupportedDeviceInfo>(); }
            public void Dispose() { }
        }
    }
}

