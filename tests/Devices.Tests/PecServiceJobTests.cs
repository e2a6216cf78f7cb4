using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Autofac;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.Services.ComponentInformation;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Devices.Services.DeviceLoad;
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Devices.Services.Infobuffer;
using RENLEZA.Devices.Services.ReadLog;
using RENLEZA.Devices.Services.ResourceInfo;
using RENLEZA.Devices.Services.Time;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using Xunit;

namespace Devices.Tests
{
    // The PEC device services as the plugins register them (050 AC800PECControllerPlugin, 058, 059), each used through
    // a device made by the registered PecProvider and connected to a listener answering the controller's SOAP calls
    // on the SoapPort and SoapPort-1.
    public class PecServiceJobTests
    {
        private const string Ns = " xmlns=\"urn:pecv1-webservices\"";

        [Fact]
        public void SignalsAreStoredOnFlash()
        {
            using (var device = new Device(Answer("StoreSignals", "<bSigStoreSuccess>true</bSigStoreSuccess>"), Answer("GetAllSignals",
                "<dTimestamp>0</dTimestamp><bInputSignals>false</bInputSignals><sigData/><bMoreSignalsAvailable>false</bMoreSignalsAvailable>")))
            {
                var stored = new ManualResetEvent(false);
                object args = null;
                device.Manager.DataProvider.SignalsOnFlashStoredEvent += (s, e) => { args = e; stored.Set(); };
                device.Manager.DataProvider.StoreSignalsOnFlashAsync();
                Assert.True(stored.WaitOne(20000));
                Assert.True(((RENLEZA.Core.Devices.DataAccess.StoreSignalsOnFlashArgs)args).StoredSucess);
            }
        }

        [Fact]
        public void InfoBufferIsReadAndCleared()
        {
            using (var device = new Device(Answer("ClearInfoBuffer", ""), Answer("ReadInfoBuffer", "<pInfoBuffer><IBEntry><dTimestamp>1500000000</dTimestamp><sMessage>Started</sMessage>"
                + "<sDescription>PEC800</sDescription><iUserValue>1</iUserValue><dUserSubValue>0</dUserSubValue><iCode>7</iCode></IBEntry></pInfoBuffer>")))
            {
                var service = device.Service<IDeviceInfobufferService>();
                var read = new List<string>();
                service.LoggedEntriesAvailable += (s, e) => { lock (read) read.AddRange(e.Entries.Cast<IInfobufferEntry>().Select(i => i.Message)); };
                service.ReadTargetBuffer();
                device.WaitFor(() => read.Count > 0);
                service.ClearBuffer();
                device.WaitFor(() => device.Requests.Contains("ClearInfoBuffer"));
                Assert.Equal("Started", read.First());
            }
        }

        [Fact]
        public void ControllerTimeIsReadAndSet()
        {
            using (var device = new Device(Answer("GetSystemTimeUTC", "<dTime>1500000000.5</dTime>"), Answer("SetSystemTimeUTC", "")))
            {
                var service = device.Service<ITimeProvider>();
                DateTime? read = null;
                bool set = false;
                service.TimeAvailable += (s, e) => read = e.Entries;
                service.TimeSet += (s, e) => set = true;
                service.GetTimeAsync();
                service.SetTimeAsync(new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc));
                device.WaitFor(() => read.HasValue && set);
                Assert.Equal(new DateTime(2017, 7, 14, 2, 40, 0, 500, DateTimeKind.Utc), read.Value.ToUniversalTime());
                Assert.Contains("<dTime>1893553445</dTime>", device.Bodies.Single(b => b.Contains("SetSystemTimeUTC")));
            }
        }

        [Fact]
        public void ControllerLoadIsTriggeredAndReadInPercent()
        {
            using (var device = new Device(Answer("TriggerLoadMeasurement", "<bSuccess>true</bSuccess>"), Answer("GetControllerLoad", "<LoadStatistics><dTimeStamp>1500000000</dTimeStamp>"
                + "<fLogTime>10</fLogTime><fTotalLoad>2550</fTotalLoad><intStatistics/><taskStatistics><id>3</id><name>Main</name><load>1200</load><priority>5</priority>"
                + "<numberOfActivations>9</numberOfActivations><averageExeTime>1</averageExeTime><minExeTime>1</minExeTime><maxExeTime>2</maxExeTime><runningTime>3</runningTime></taskStatistics></LoadStatistics>")))
            {
                var service = device.Service<IDeviceLoadProvider>();
                DeviceLoadSnapshot snapshot = null;
                service.DeviceLoadAvailable += (s, e) => snapshot = e.Entries;
                service.TriggerLoadMeasurementAsync();
                service.ReadSnapshotAsync();
                device.WaitFor(() => snapshot != null);
                Assert.Equal(25.5, snapshot.TotalLoad, 3);
                Assert.Equal(12.0, snapshot.LoadItems.Cast<LoadItem>().First(i => i.Name == "Main").ItemLoad, 3);
                Assert.Contains("TriggerLoadMeasurement", device.Requests);
            }
        }

        [Fact]
        public void ComponentVersionsAreRead()
        {
            using (var device = new Device(Answer("GetModuleInfo", "<Modules><ModuleInfoBSP><sName>BSP</sName><sDescription>Board</sDescription><sVersion>5.1.1.4</sVersion><iSize>10</iSize><link>0</link></ModuleInfoBSP>"
                + "<ModuleInfoFPGA><sName>IO</sName><sDescription>IO FPGA</sDescription><sVersion>2.3</sVersion><iSize>20</iSize><link>1</link></ModuleInfoFPGA></Modules>")))
            {
                var versions = device.Service<IComponentInformationProvider>().GetComponentInformation();
                Assert.Equal(new[] { "BSP 5.1.1.4", "IO 2.3" }, versions.Select(v => v.Name + " " + v.Version));
            }
        }

        [Fact]
        public void ResourceInfoIsRead()
        {
            using (var device = new Device(Answer("GetResourceInfo", "<MemInfo><TotalSize>100</TotalSize><FreeSize>40</FreeSize><UsedSize>60</UsedSize></MemInfo><DiscInfo><TotalSize>1000</TotalSize>"
                + "<FreeSize>300</FreeSize><UsedSize>700</UsedSize><UsedDiscInfo><ApplSize>400</ApplSize><DataSize>200</DataSize><FpgaSize>50</FpgaSize><SystemSize>50</SystemSize></UsedDiscInfo></DiscInfo>")))
            {
                var service = device.Service<IResourceInfoProvider>();
                IResourceInfo info = null;
                service.ResourceInfoAvailable += (s, e) => info = e.ResourceInfo;
                service.GetResourceInfoAsync();
                device.WaitFor(() => info != null);
                Assert.Equal(60u, info.MemInfo.UsedSize);
                Assert.Equal(400u, info.DiscInfo.ApplicationSize);
            }
        }

        [Fact]
        public void LogTerminalTextIsRead()
        {
            using (var device = new Device(Answer("ReadLogBuffer", "<LogBuffer><mdTimestamp>1500000000</mdTimestamp><msIPAddress>127.0.0.1</msIPAddress>"
                + "<mLogBuffer>" + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("boot ok")) + "</mLogBuffer><msMACAddress>00:11:22:33:44:55</msMACAddress></LogBuffer>")))
            {
                var service = device.Service<IReadLogProvider>();
                LogBufferResponse log = null;
                service.LogBufferAvailable += (s, e) => log = e.Entries;
                service.ReadLogBufferAsync();
                device.WaitFor(() => log != null);
                Assert.StartsWith("boot ok", log.LogBuffer);
                Assert.Equal("00:11:22:33:44:55", log.MACAddress);
            }
        }

        [Fact]
        public void TransientRecordersAreListedConfiguredTriggeredAndCleared()
        {
            using (var device = new Device(Answer("ListTransRecs", "<TransRec><TransRec><StaticConfig><uiRecorderId>2</uiRecorderId><sRecorderName>Faults</sRecorderName>"
                + "<eRecorderMode>StandardMode</eRecorderMode><uiMaxNumSamples>1000</uiMaxNumSamples><uiMaxNumInputs>8</uiMaxNumInputs><uiDataTypeSize>4</uiDataTypeSize><bWriteToFile>false</bWriteToFile>"
                + "<uiRecorderSampleTime>1000</uiRecorderSampleTime></StaticConfig><RuntimeInfo><eState>TransRecStateIdle</eState><uiRecordedSamples>0</uiRecordedSamples></RuntimeInfo>"
                + "<SampleConfig><uiNumSamples>100</uiNumSamples><uiNumDec>1</uiNumDec><uiNumPretrig>10</uiNumPretrig></SampleConfig></TransRec></TransRec>"),
                Answer("ConfigureTransRecStd", ""), Answer("TriggerTransRec", ""), Answer("ClearTransRec", "")))
            {
                var service = device.Service<ITrecManager>();
                ITransientRecorder recorder = service.GetRecorders().Cast<ITransientRecorder>().Single();
                ITrecConfiguration configuration = recorder.GetCurrentConfigurationClone();
                configuration.LogSize = 200;
                DataRequestStatus? status = null;
                service.SetConfiguration(configuration, r => status = r.Status);
                device.WaitFor(() => status.HasValue);
                service.TriggerRecorder(2);
                service.ClearRecorder(2);
                device.WaitFor(() => device.Requests.Contains("ClearTransRec") && device.Requests.Contains("TriggerTransRec"));

                Assert.Equal("Faults", recorder.Name);
                Assert.Equal(DataRequestStatus.Success, status);
                Assert.Contains("<uiNumSamples>200</uiNumSamples>", device.Bodies.Single(b => b.Contains("ConfigureTransRecStd")));
            }
        }

        [Fact]
        public void FastTrendingRecorderIsConfiguredAndRead()
        {
            const string config = "<StaticConfig><uiRecorderId>1</uiRecorderId><sRecorderName>Trend</sRecorderName><uiTotalSamples>100</uiTotalSamples><uiMaxNumInputs>4</uiMaxNumInputs>"
                + "<uiDataTypeSize>8</uiDataTypeSize><uiRecorderSampleTime>1000</uiRecorderSampleTime></StaticConfig><SampleConfig><uiNumSamples>100</uiNumSamples><uiNumDec>1</uiNumDec></SampleConfig>"
                + "<SignalConfig><bEnabled>true</bEnabled><uiChannel>0</uiChannel><uiGlobalId>7</uiGlobalId><eDataTypeId>SoapDtDouble</eDataTypeId><uiDataTypeSize>8</uiDataTypeSize></SignalConfig>";
            // one sample of signal 7 (big-endian double 2.5) at 1500000000 s
            string record = "<TrendRecRecord>" + config + "<BufferNumber><uiBufferNumber>1</uiBufferNumber><uiBufferNumberMin>0</uiBufferNumberMin><uiBufferNumberMax>1</uiBufferNumberMax></BufferNumber>"
                + "<Timestamps>" + Convert.ToBase64String(BitConverter.GetBytes(1500000000.0).Reverse().ToArray()) + "</Timestamps>"
                + "<Samples>" + Convert.ToBase64String(BitConverter.GetBytes(2.5).Reverse().ToArray()) + "</Samples></TrendRecRecord>";
            using (var device = new Device(Answer("ListTrendRecs", "<TrendRec><TrendRec>" + config + "</TrendRec></TrendRec>"), Answer("ConfigureTrendRec", ""), Answer("ReadTrendRec", record),
                Answer("GetAllSignals", "<dTimestamp>0</dTimestamp><bInputSignals>false</bInputSignals><sigData><SigFullInfo><uiGlobalId>7</uiGlobalId><sName>Speed</sName><sUnit/><eType>SoapDtDouble</eType>"
                    + "<uiSize>8</uiSize><dValue>0</dValue><dDefaultValue>0</dDefaultValue><dMin>0</dMin><dMax>10</dMax><dStep>1</dStep><uiGroup>1</uiGroup><uiSubGroup>0</uiSubGroup><bWriteable>true</bWriteable>"
                    + "<bColdRetain>false</bColdRetain></SigFullInfo></sigData><bMoreSignalsAvailable>false</bMoreSignalsAvailable>")))
            {
                var service = device.Service<IFastTrendingRecorderManager>();
                device.WaitFor(() => service.GetRecorders().Cast<IFastTrendingRecorder>().Any()); // listed once connected
                IFastTrendingRecorder recorder = service.GetRecorders().Cast<IFastTrendingRecorder>().Single();
                DataRequestStatus? status = null;
                service.SetConfiguration(recorder.GetCurrentConfigurationClone(), r => status = r.Status);
                device.WaitFor(() => status.HasValue);
                recorder.StartRecorder(System.IO.Path.GetTempPath());
                device.WaitFor(() => recorder.GetRecordedData().Cast<IDataPointLog>().Any(l => l.Count > 0));
                recorder.StopRecorder(true);

                Assert.Equal(DataRequestStatus.Success, status);
                Assert.Equal(7, recorder.GetCurrentConfigurationClone().RecordedDataPoints.Single().MonitoredDataPoint.DataPointId);
            }
        }

        [Fact]
        public void EventsAndPendingEventsAreReadAndTheBufferCleared()
        {
            const string xsi = " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:type=";
            const string alarm = "<name>Overspeed</name><evclass>SoapEventClass-Alarm</evclass><trigger>SoapEventTrigger-Raising</trigger>";
            using (var device = new Device(Answer("NewEventsAvailable", "<bNewEventsAvailable>true</bNewEventsAvailable>"),
                Answer("ReadEventBuffer", "<pEventBuffer><uiLastEventCounter>1</uiLastEventCounter><pEventVectorEB" + xsi + "\"EventEBDetailed\"><id>10</id><state>1</state>"
                    + "<timestamp>1500000000</timestamp>" + alarm + "</pEventVectorEB></pEventBuffer>"),
                Answer("GetPendingEvents", "<pEvents><pEventVectorPSE" + xsi + "\"EventPSEDetailed\"><id>10</id><state>1</state>" + alarm + "</pEventVectorPSE></pEvents>"),
                Answer("ClearEventBuffer", "")))
            {
                var service = device.Service<IDeviceEventService>();
                device.WaitFor(() => service.GetLoggedEvents(false).Count > 0 && service.GetPendingEvents().Count > 0);
                IDeviceEvent logged = service.GetLoggedEvents(false).Cast<IDeviceEvent>().Single();
                service.ClearEvents();
                device.WaitFor(() => device.Requests.Contains("ClearEventBuffer"));

                Assert.Equal("10", logged.EventDescriptor.QualifiedName);
                Assert.Equal("10", service.GetPendingEvents().Cast<IDeviceEvent>().Single().EventDescriptor.QualifiedName);
            }
        }

        // The default configuration names an OPC DA server; none is registered here, so connecting to it fails and
        // the device comes up with its controller (M/S) data points only.
        [Fact]
        public void DefaultConfigurationWithoutAReachableOpcServerConnects()
        {
            using (var device = new Device(true))
            {
                Assert.NotEmpty(device.Manager.GetConfiguration().OpcDAConnectionString);
                var roots = device.Manager.DataProvider.DataStore.GetRootGroups().ToList();
                Assert.Contains(roots, g => g.SourceId == PecDataProvider.SimulinkSourceId);
                Assert.Empty(roots.Where(g => g.SourceId == PecDataProvider.OpcSourceId).SelectMany(g => g.RecursiveList.Concat(new[] { g })).SelectMany(g => g.DataPointDescriptors.Cast<IDataPointDescriptor>()));
            }
        }

        // A list kept from an earlier read stays as it was when the versions are read again (050 ComponentInformationProvider).
        [Fact]
        public void ComponentVersionsReadEarlierStayWhenReadAgain()
        {
            using (var device = new Device(Answer("GetModuleInfo", "<Modules><ModuleInfoBSP><sName>BSP</sName><sDescription>Board</sDescription><sVersion>5.1.1.4</sVersion><iSize>10</iSize><link>0</link></ModuleInfoBSP></Modules>")))
            {
                var service = device.Service<IComponentInformationProvider>();
                var first = service.GetComponentInformation();
                service.GetComponentInformation();
                Assert.Equal(new[] { "BSP 5.1.1.4" }, first.Select(v => v.Name + " " + v.Version));
            }
        }

        // A transient recorder's log read on its own names its recorder (050 TrecLogReader), not the record's file number.
        [Fact]
        public void TransientLogReadAloneNamesItsRecorder()
        {
            using (var device = new Device(Answer("ListTransRecs", "<TransRec><TransRec><StaticConfig><uiRecorderId>2</uiRecorderId><sRecorderName>Faults</sRecorderName>"
                + "<eRecorderMode>StandardMode</eRecorderMode><uiMaxNumSamples>1000</uiMaxNumSamples><uiMaxNumInputs>8</uiMaxNumInputs><uiDataTypeSize>4</uiDataTypeSize><bWriteToFile>false</bWriteToFile>"
                + "<uiRecorderSampleTime>1000</uiRecorderSampleTime></StaticConfig><RuntimeInfo><eState>TransRecStateIdle</eState><uiRecordedSamples>0</uiRecordedSamples></RuntimeInfo>"
                + "<SampleConfig><uiNumSamples>1</uiNumSamples><uiNumDec>1</uiNumDec><uiNumPretrig>0</uiNumPretrig></SampleConfig></TransRec></TransRec>"),
                Answer("ReadTransRecRam", "<TransRecRecordRam><Header><uiRecorderId>2</uiRecorderId><bIsFile>false</bIsFile><uiFileNumber>0</uiFileNumber><dTriggerTime>1500000000</dTriggerTime>"
                + "<sRecorderName>Faults</sRecorderName><sApplicationName>app</sApplicationName><sApplicationVersion>1.0.0</sApplicationVersion><sSoftwareRelease>5.1.1.4</sSoftwareRelease>"
                + "<eDataTypeId>SoapDtSingle</eDataTypeId><uiDataTypeSize>4</uiDataTypeSize><uiSampleTime>1000</uiSampleTime><uiNumInputs>1</uiNumInputs><uiNumSamples>1</uiNumSamples>"
                + "<uiNumPretrig>0</uiNumPretrig><eRecorderMode>StandardMode</eRecorderMode></Header><SignalConfig><bEnabled>true</bEnabled><uiChannel>0</uiChannel><uiGlobalId>7</uiGlobalId>"
                + "<sName>Speed</sName><sUnit/><eDataTypeId>SoapDtSingle</eDataTypeId><uiDataTypeSize>4</uiDataTypeSize><bIsPSEData>false</bIsPSEData></SignalConfig>"
                + "<Samples>" + Convert.ToBase64String(BitConverter.GetBytes(2.5f).Reverse().ToArray()) + "</Samples></TransRecRecordRam>")))
            {
                var service = device.Service<ITrecManager>();
                Assert.Equal(2, service.GetRecorders().Cast<ITransientRecorder>().Single().RecorderId);
                TrecLogGroup read = null;
                service.ReadLogs(new TrecLogInformation { RecorderId = 2 }, (status, recorder, logs) => read = logs);
                device.WaitFor(() => read != null);
                Assert.Equal(2, read.LogInformation.RecorderId);
            }
        }

        // The info buffer of a device whose address is not set yet reads as it stands, without a controller (050 PecInfobufferService).
        [Fact]
        public void InfoBufferOfADeviceWithoutAddressIsReadWithoutController()
        {
            var configuration = new PecConfiguration("pec-new", "PEC new") { DeviceAddress = "", OpcDAConnectionString = "" };
            var services = new PecServiceProvider(new[] { new Lazy<IDeviceService>(() => new RENLEZA.Devices.AC800Pec.Net.Services.Infobuffer.PecInfobufferService()) });
            using (var manager = new PecManager(configuration, services, new IpAddressProvider()))
            {
                var service = manager.ServiceProvider.GetDeviceService<IDeviceInfobufferService>();
                int read = 0;
                service.LoggedEntriesAvailable += (s, e) => read++;
                service.ReadTargetBuffer();
                Assert.Equal(1, read);
            }
        }

        private static KeyValuePair<string, string> Answer(string operation, string body)
        {
            return new KeyValuePair<string, string>(operation, "<" + operation + "Response" + Ns + ">" + body + "</" + operation + "Response>");
        }

        // A PEC device made by the registered factory and connected to the canned controller.
        private sealed class Device : IDisposable
        {
            private readonly IContainer _container;
            private readonly List<IDisposable> _listeners = new List<IDisposable>();
            public readonly PecManager Manager;
            public readonly List<string> Bodies = new List<string>();

            public Device(params KeyValuePair<string, string>[] answers) : this(false, answers)
            {
            }

            public Device(bool withOpc, params KeyValuePair<string, string>[] answers)
            {
                var all = new Dictionary<string, string>();
                foreach (var answer in answers) all[answer.Key] = answer.Value;
                all["GetRelease"] = "<GetReleaseResponse" + Ns + "><Release>5.1.1.4</Release></GetReleaseResponse>";
                all["GetApplicationInfo"] = "<GetApplicationInfoResponse" + Ns + "><ApplicationInfo><CAInfo><Description>app</Description><Version>1.0.0</Version></CAInfo></ApplicationInfo></GetApplicationInfoResponse>";
                all["GetControllerType"] = "<GetControllerTypeResponse" + Ns + "><ControllerType>PEC800</ControllerType></GetControllerTypeResponse>";
                all["GetSoapInfo"] = "<GetSoapInfoResponse" + Ns + "><sVersion>1.0</sVersion><iNumberOfSockets>4</iNumberOfSockets><iTimeout>30</iTimeout></GetSoapInfoResponse>";
                if (!all.ContainsKey("GetAllSignals"))
                    all["GetAllSignals"] = "<GetAllSignalsResponse" + Ns + "><dTimestamp>0</dTimestamp><bInputSignals>false</bInputSignals><sigData/><bMoreSignalsAvailable>false</bMoreSignalsAvailable></GetAllSignalsResponse>";
                int port = PecSubscriptionTests.FreePort();
                while (port < 2 || !Free(port - 1)) port = PecSubscriptionTests.FreePort();
                _listeners.Add(PecSubscriptionTests.Serve(port, all, Bodies));
                _listeners.Add(PecSubscriptionTests.Serve(port - 1, all, Bodies));

                var builder = new ContainerBuilder();
                builder.RegisterModule(new CtCorePluginsModule());
                builder.RegisterType<IpAddressProvider>().As<IDeviceAddressProvider>();
                builder.RegisterModule(new AC800PECControllerPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Opc.OpcClient.OpcClientPlugin());
                builder.RegisterModule(new RENLEZA.Devices.Services.ReadLog.ReadLogProviderPlugin());
                builder.RegisterModule(new ResourceInfoPlugin());
                _container = builder.Build();
                var factory = (PecProvider)_container.Resolve<IDeviceRegistry>().GetDeviceFactory(PecManager.ManagerId);
                var configuration = (PecConfiguration)(withOpc ? factory.GetDefaultConfiguration(PecManager.ManagerId) : factory.GetDefaultConfigurationWithoutOPC(PecManager.ManagerId));
                configuration.DeviceAddress = "127.0.0.1";
                configuration.SoapPort = port;
                Manager = (PecManager)factory.CreateManager(configuration);
                var connected = new ManualResetEvent(false);
                Manager.StatusChange += (s, e) => { if (e.StatusCode == DeviceStatusCode.Ok) connected.Set(); };
                Manager.Connect();
                Assert.True(connected.WaitOne(20000));
            }

            public IEnumerable<string> Requests
            {
                get { lock (Bodies) return Bodies.Select(b => b.Split('>').Where(t => t.Contains("urn:pecv1-webservices")).Select(t => t.TrimStart('<').Split(' ')[0].Split(':').Last()).FirstOrDefault()).ToList(); }
            }

            public T Service<T>() where T : class, IDeviceService
            {
                return Manager.ServiceProvider.GetDeviceServices<IDeviceService>().OfType<T>().Single();
            }

            public void WaitFor(Func<bool> condition)
            {
                for (int i = 0; i < 200 && !condition(); i++) Thread.Sleep(100);
                Assert.True(condition());
            }

            private static bool Free(int port)
            {
                try { var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, port); l.Start(); l.Stop(); return true; }
                catch (System.Net.Sockets.SocketException) { return false; }
            }

            public void Dispose()
            {
                Manager.Dispose();
                _container.Dispose();
                foreach (var listener in _listeners) listener.Dispose();
            }
        }
    }
}
