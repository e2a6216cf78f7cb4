using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Consumers;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Tasks;
using DRAVEVIO.CT.Plugins.TasksCore;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
using Xunit;

namespace Devices.Tests
{
    // Device data collection (024): the reporting task reads the complete data of each controller and writes one
    // XML document with an entry per controller; a controller without data is reported as not answering.
    public class DeviceDataCollectionTests
    {
        [Fact]
        public void CompleteDataOfTheControllersIsWrittenToXml()
        {
            const string ns = " xmlns=\"urn:pecv1-webservices\"";
            int port = PecSubscriptionTests.FreePort();
            var answers = new Dictionary<string, string>
            {
                { "GetResourceInfo", "<GetResourceInfoResponse" + ns + "><MemInfo><TotalSize>100</TotalSize><FreeSize>40</FreeSize><UsedSize>60</UsedSize></MemInfo>"
                    + "<DiscInfo><TotalSize>10</TotalSize><FreeSize>5</FreeSize><UsedSize>5</UsedSize>"
                    + "<UsedDiscInfo><ApplSize>1</ApplSize><DataSize>2</DataSize><FpgaSize>1</FpgaSize><SystemSize>1</SystemSize></UsedDiscInfo></DiscInfo></GetResourceInfoResponse>" },
                { "GetApplicationInfo", "<GetApplicationInfoResponse" + ns + "><ApplicationInfo><CAInfo><Description>Converter</Description><Version>3.2</Version></CAInfo></ApplicationInfo></GetApplicationInfoResponse>" },
                { "GetCompleteData", "<GetCompleteDataResponse" + ns + "><CompleteData/></GetCompleteDataResponse>" },
                { "GetControllerType", "<GetControllerTypeResponse" + ns + "><ControllerType>PEC800</ControllerType></GetControllerTypeResponse>" }
            };
            var configuration = new PecConfiguration("pec-report", "PEC report") { DeviceAddress = "127.0.0.1", SoapPort = port, OpcDAConnectionString = "" };
            var output = new MemoryStream();
            var written = new ManualResetEvent(false);
            using (PecSubscriptionTests.Serve(port, answers))
            using (var manager = new PecManager(configuration, new PecServiceProvider(new[] { new Lazy<IDeviceService>(() => new PecDeviceReportingService()) }), new IpAddressProvider()))
            {
                var answered = new DeviceReportingEntry("127.0.0.1");
                var silent = new DeviceReportingEntry("10.0.0.9");
                var subtask = new AsyncTask<CompleteData>("127.0.0.1", new DeviceReportingCompleteDataResultProvider(manager.ServiceProvider.GetDeviceService<PecDeviceReportingService>()), new CompleteDataConsumer(answered));
                var task = new DeviceReportingTask(new[] { subtask }, new[] { answered, silent }, new Writer(output, written));

                task.Run();

                Assert.True(written.WaitOne(20000));
            }

            XElement root = XElement.Parse(System.Text.Encoding.UTF8.GetString(output.ToArray()).TrimStart('\uFEFF'));
            var controllers = new List<XElement>(root.Elements("controller"));
            Assert.Equal(new[] { "127.0.0.1", "10.0.0.9" }, controllers.ConvertAll(c => (string)c.Attribute("ip")));
            Assert.Equal("3.2", (string)controllers[0].Descendants("Version").Single());
            Assert.Equal("40", (string)controllers[0].Element("CompleteData").Element("MemInfo").Element("FreeSize"));
            Assert.Equal("ERROR:NoResponse", controllers[1].Value);
        }

        private sealed class Writer : IConsumer<IEnumerable<DeviceReportingEntry>>
        {
            private readonly Stream _stream;
            private readonly ManualResetEvent _written;

            public Writer(Stream stream, ManualResetEvent written)
            {
                _stream = stream;
                _written = written;
            }

            public void Consume(IEnumerable<DeviceReportingEntry> result)
            {
                new DeviceReportingEntriesSerializer().Serialize(result, _stream);
                _written.Set();
            }
        }
    }
}
