// Stand-in for the controller's SOAP 1.1 service (document/literal, urn:pecv1-webservices, empty
// SOAPAction): dispatches on the body element name through one table of operations; answers come
// from what was sent before (signals, recorders, time, load settings), the flash folder, and its load
// measurement of the requests its server loops handle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace PecController
{
    internal class SoapFault : Exception
    {
        public readonly string Error, SubError;
        public SoapFault(string error, string subError) : base(error + "/" + subError) { Error = error; SubError = subError; }
    }

    internal class DeviceState
    {
        public static readonly XNamespace Ns = "urn:pecv1-webservices";
        public readonly Settings S;
        public readonly object Lock = new object();
        public readonly SortedDictionary<uint, XElement> Signals = new SortedDictionary<uint, XElement>();
        public readonly List<XElement> InfoBuffer = new List<XElement>();
        public readonly List<XElement> Events = new List<XElement>();
        public readonly Dictionary<uint, XElement> TransRecConfig = new Dictionary<uint, XElement>();
        public readonly Dictionary<uint, string> TransRecState = new Dictionary<uint, string>();
        public readonly Dictionary<uint, double> TransRecTriggered = new Dictionary<uint, double>();
        public readonly Dictionary<uint, XElement> TrendRecConfig = new Dictionary<uint, XElement>();
        public readonly Dictionary<uint, double> TrendRecStarted = new Dictionary<uint, double>();
        public readonly List<Tuple<double, uint, string>> SignalHistory = new List<Tuple<double, uint, string>>(); // time, id, value before that write
        public readonly List<string> FloatingLicenseServers = new List<string>();
        public readonly List<XElement> Licenses = new List<XElement>();
        public readonly List<string> Dongles = new List<string>();
        // Its IO device links (the program's 16), and for each it was asked to update and reboot, when (Clock).
        public const int IoLinks = 16;
        public readonly Dictionary<int, double> IoUpdates = new Dictionary<int, double>();
        public TimeSpan ClockOffset;
        public int LoadDuration = 10, LoadInterval = 60;
        public double LoadTriggered, LoadStart;
        // Its tasks for the load measurement: its server loops by name (and the priority they run at), and each request
        // they handled since the trigger within the duration (task, start and end in s on its own clock).
        public readonly List<Tuple<string, int>> Tasks = new List<Tuple<string, int>>();
        public readonly List<Tuple<int, double, double>> Activations = new List<Tuple<int, double, double>>();
        private readonly System.Diagnostics.Stopwatch _clock = System.Diagnostics.Stopwatch.StartNew();
        public readonly Dictionary<string, Func<XElement, object[]>> Ops;

        public DeviceState(Settings s)
        {
            S = s;
            InfoBuffer.Add(E("IBEntry", E("dTimestamp", Now()), E("sMessage", "Controller started"), E("sDescription", S.ControllerType + " " + S.Release),
                E("iUserValue", 0), E("dUserSubValue", 0.0), E("iCode", 0)));
            // The controller's event log in its flash: one event a line, "id;state;name;class;trigger" (class and
            // trigger as the wire names them, e.g. SoapEventClass-Alarm;SoapEventTrigger-Raising, or by the part after
            // the dash, Alarm;Raising), logged at start. A line it can't read is left out and named on stderr.
            var eventLog = Program.MapPath(S, "log/events.txt");
            if (File.Exists(eventLog))
                foreach (var l in File.ReadAllLines(eventLog).Where(l => l.Trim().Length > 0))
                {
                    var f = l.Split(';').Select(v => v.Trim()).ToArray();
                    string evclass = f.Length == 5 ? WireName(EventClasses, f[3]) : null, trigger = f.Length == 5 ? WireName(EventTriggers, f[4]) : null;
                    if (evclass == null || trigger == null || !uint.TryParse(f[0], out _) || !int.TryParse(f[1], out _))
                        Console.Error.WriteLine("log/events.txt: left out \"{0}\" (id;state;name;class;trigger, class one of {1}, trigger one of {2})", l, string.Join(" ", EventClasses), string.Join(" ", EventTriggers));
                    else Events.Add(E("pEventVectorEB", E("id", f[0]), E("state", f[1]), E("timestamp", Now()), E("name", f[2]), E("evclass", evclass), E("trigger", trigger)));
                }
            // The application's signals it holds in its flash (written by StoreSignals), read at start.
            var signalFile = Program.MapPath(S, "data/signals.xml");
            if (File.Exists(signalFile))
                foreach (var given in XElement.Load(signalFile).Elements())
                {
                    uint id = uint.Parse(Given(given)("uiGlobalId"));
                    Signals[id] = Signal(id, Given(given));
                }
            // With Wibu licensing: the licences it holds (a file of InstalledLicense entries, --licenses) and its CM cards (--dongles).
            if (S.Wibu && S.Licenses != "")
                foreach (var given in XElement.Load(S.Licenses).Elements())
                    Licenses.Add(Fields("Entry", LicenseFields, LicenseDefaults, Given(given)));
            if (S.Wibu) Dongles.AddRange(S.Dongles.Split(',').Select(d => d.Trim()).Where(d => d.Length > 0));
            // Its recorders (--recorders of each kind), each with a working configuration and no signals yet: a fast-trend
            // recorder of 100 samples a buffer every 10 sample times; a configurable transient recorder of 500 samples one
            // sample time apart, 100 of them before the trigger.
            for (uint id = 1; id <= S.Recorders; id++)
            {
                TrendRecConfig[id] = E("Config", E("SampleConfig", E("uiNumSamples", 100), E("uiNumDec", 10)));
                TrendRecStarted[id] = Now();
                TransRecConfig[id] = E("ConfigCfg", E("SampleConfig", E("uiNumSamples", 500), E("uiNumDec", 1), E("uiNumPretrig", 100)), E("eRecorderMode", "ConfigurableMode"));
                TransRecState[id] = "TransRecSateRecording";
            }
            Ops = new Dictionary<string, Func<XElement, object[]>>
            {
                ["GetControllerType"] = r => A(E("ControllerType", S.ControllerType)),
                ["GetDeviceType"] = r => A(DeviceType()),
                ["GetDeviceTypeOfIo"] = r => A(DeviceType()),
                ["GetRelease"] = r => A(E("Release", S.Release)),
                ["GetSoapInfo"] = r => A(E("sVersion", S.SoapVersion), E("iNumberOfSockets", 4), E("iTimeout", 30)),
                ["GetMacAddress"] = r => A(E("Mac", S.Mac)),
                ["GetIPConfig"] = r => A(E("IPPortConfig", IpPort()), E("IPGatewayConfig", E("IpAddr", S.Gateway))),
                ["GetResourceInfo"] = r => ResourceInfo(),
                ["GetModuleInfo"] = r => A(E("Modules", Module("BSP", S.Release, 0, 0))),
                ["GetApplicationInfo"] = r => A(E("ApplicationInfo", E("CAInfo", E("Description", AppName()), E("Version", "1.0.0")))),
                ["GetSystemTimeUTC"] = r => A(E("dTime", Now())),
                ["SetSystemTimeUTC"] = r => { ClockOffset = Epoch.AddSeconds(D(r, "dTime")) - DateTime.UtcNow; return A(); },
                ["TriggerLoadMeasurement"] = r => { LoadTriggered = Now(); LoadStart = Clock(); Activations.Clear(); return A(E("bSuccess", true)); },
                ["ConfigLoadMeasurementDuration"] = r => { LoadDuration = (int)D(r, "iMeasurementDuration"); return A(); },
                ["ConfigLoadMeasurementInterval"] = r => { LoadInterval = (int)D(r, "iMeasurementInterval"); return A(); },
                ["GetControllerLoad"] = r => A(E("LoadStatistics", Load(false))),
                ["GetControllerLoadV2"] = r => A(E("LoadStatistics", Load(true))),
                ["ReadInfoBuffer"] = r => A(E("pInfoBuffer", InfoBuffer.Select(e => new XElement(e)))),
                ["ClearInfoBuffer"] = r => { InfoBuffer.Clear(); return A(); },
                ["ReadLogBuffer"] = r => A(E("LogBuffer", E("mdTimestamp", Now()), E("msIPAddress", S.Ip),
                    E("mLogBuffer", Convert.ToBase64String(ReadFlash("log/logbuffer.txt"))), E("msMACAddress", S.Mac))),
                ["NewEventsAvailable"] = r => A(E("bNewEventsAvailable", Events.Count > D(r, "uiLastEventCounter"))),
                ["ReadEventBuffer"] = r => EventBuffer(r),
                ["ReadEventBufferV11"] = r => EventBuffer(r),
                ["ClearEventBuffer"] = r => { Events.Clear(); return A(); },
                ["ReadEventList"] = r => A(E("pEvents", EventList(false, false))),
                ["ReadEventListV11"] = r => A(E("pEvents", EventList(false, true))),
                ["GetPendingEvents"] = r => A(E("pEvents", EventList(true, false))),
                ["GetPendingEventsV11"] = r => A(E("pEvents", EventList(true, true))),
                ["GetSignalValues"] = r => SignalValues(r, "SigIds", "sigReadData", "SigBaseInfo"),
                ["GetSignalValuesShort"] = r => SignalValues(r, "SigId", "sigReadShortData", "SigShortInfo"),
                ["GetAllSignals"] = r => A(E("dTimestamp", Now()), E("bInputSignals", false),
                    E("sigData", Signals.Values.Where(v => (uint)D(v, "uiGlobalId") >= D(r, "uiSigStartSignalId"))
                        .Select(v => new XElement(Ns + "SigFullInfo", v.Elements()))), E("bMoreSignalsAvailable", false)),
                ["SetSignalValues"] = r => SetSignals(r),
                ["StoreSignals"] = r => { Directory.CreateDirectory(Program.MapPath(S, "data")); File.WriteAllText(Program.MapPath(S, "data/signals.xml"), new XElement(Ns + "Signals", Signals.Values).ToString()); return A(E("bSigStoreSuccess", true)); },
                ["ListTransRecs"] = r => A(E("TransRec", TransRecConfig.Select(kv => TransRec(kv.Key, kv.Value)))),
                ["ConfigureTransRecStd"] = r => ConfigTransRec(r, "ConfigStd", "StandardMode"),
                ["ConfigureTransRecCfg"] = r => ConfigTransRec(r, "ConfigCfg", "ConfigurableMode"),
                ["TriggerTransRec"] = r => { RecId(r, TransRecConfig); TransRecState[(uint)D(r, "uiRecorderId")] = "TransRecSateFull"; TransRecTriggered[(uint)D(r, "uiRecorderId")] = Now(); return A(); },
                ["CancelTransRec"] = r => { RecId(r, TransRecConfig); TransRecState[(uint)D(r, "uiRecorderId")] = "TransRecStateIdle"; TransRecTriggered.Remove((uint)D(r, "uiRecorderId")); return A(); },
                ["ClearTransRec"] = r => { RecId(r, TransRecConfig); TransRecState[(uint)D(r, "uiRecorderId")] = "TransRecStateIdle"; TransRecTriggered.Remove((uint)D(r, "uiRecorderId")); return A(); },
                ["DeleteTransRecFiles"] = r => A(E("uiNumDeletedFiles", DeleteFiles("data/trec"))),
                ["ReadTransRecRam"] = r => A(E("TransRecRecordRam", TransRecRecord(r, false))),
                ["ReadTransRecFile"] = r => A(E("TransRecRecordFile", TransRecRecord(r, true))),
                ["ListTrendRecs"] = r => A(E("TrendRec", TrendRecConfig.Select(kv => E("TrendRec", TrendStatic(kv.Key), TrendConfig(kv.Value))))),
                ["ConfigureTrendRec"] = r => { TrendRecConfig[(uint)D(r, "uiRecorderId")] = Child(r, "Config"); TrendRecStarted[(uint)D(r, "uiRecorderId")] = Now(); return A(); },
                ["ClearTrendRec"] = r => { RecId(r, TrendRecConfig); TrendRecStarted[(uint)D(r, "uiRecorderId")] = Now(); return A(); },
                ["ReadTrendRec"] = r => TrendRecord(r),
                // Its metadata is the XML of its flash's sys/config/metadata.xml, an empty MetaData element when it holds none.
                ["GetCompleteData"] = r => A(E("CompleteData", E("ControllerData", E("ID", S.Mac), E("MetaData", Convert.ToBase64String(File.Exists(Program.MapPath(S, "sys/config/metadata.xml"))
                    ? ReadFlash("sys/config/metadata.xml") : Encoding.ASCII.GetBytes("<MetaData />"))), E("CalibrationData", "")),
                    E("EthernetInterfaces", IpPort()))),
                ["GetScanData"] = r => A(E("ScanData", E("ServiceLinks", IpPort()))),
                ["MakeDir"] = r => { Directory.CreateDirectory(Program.MapPath(S, Child(r, "Dir").Value)); return A(); },
                ["StopApplication"] = r => A(),
                ["Reboot"] = r => { ClockOffset = TimeSpan.Zero; foreach (var id in TransRecConfig.Keys) TransRecState[id] = "TransRecSateRecording"; TransRecTriggered.Clear(); return A(); },
                ["FPGAProgram"] = r => File.Exists(Program.MapPath(S, Child(r, "sFileName").Value)) ? A(E("sReboot", "no")) : throw new SoapFault("SoapControllerModule", "SoapInternalErrorFault"),
                ["UpdateAndRebootIo"] = r => { for (int link = 0; link < IoLinks; link++) if (((int)D(r, "iLinkMask") >> link & 1) == 1) IoUpdates[link] = Clock(); return A(); },
                ["CheckUpdateStatus"] = r => A(E("pDeviceLinks", Enumerable.Range(0, IoLinks).Select(IoLinkStatus))),
                ["GetInstalledLicenses"] = r => A(E("pInstalledLicenses", Licenses.Select(l => new XElement(l)))),
                ["GetDongles"] = r => A(E("pDongles", Dongles.Select(d => E("Entry", d)))),
                ["GetFloatingLicenseServers"] = r => A(E("pServers", FloatingLicenseServers.Select(f => E("Entry", f)))),
                ["RemoveFloatingLicenseServer"] = r => { FloatingLicenseServers.Remove(r.Elements().First().Value); return A(); },
                // With Wibu licensing it keeps the floating licence servers it is given; without, it refuses them.
                ["AddFloatingLicenseServer"] = r =>
                {
                    if (!S.Wibu) throw new SoapFault("SoapDeviceReportingModule", "SoapInternalErrorFault");
                    if (!FloatingLicenseServers.Contains(r.Elements().First().Value)) FloatingLicenseServers.Add(r.Elements().First().Value);
                    return A();
                },
                ["GetSupportedLicensingMechanism"] = r => A(E("sLicensingMechanism", S.Wibu ? "Wibu" : "None")),
            };
        }

        public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public double Now() => (DateTime.UtcNow + ClockOffset - Epoch).TotalSeconds;
        public static object[] A(params object[] children) => children;
        public static XElement E(string name, params object[] content) => new XElement(Ns + name, content.Select(c => c is bool b ? (object)(b ? "true" : "false") : c is double d ? d.ToString("R", CultureInfo.InvariantCulture) : c));
        public static XElement Child(XElement r, string name) => r.Descendants().FirstOrDefault(e => e.Name.LocalName == name) ?? throw new SoapFault("SoapNoModule", "SoapInternalErrorFault");
        public static double D(XElement r, string name) => double.Parse(Child(r, name).Value, CultureInfo.InvariantCulture);
        private byte[] ReadFlash(string path) { var p = Program.MapPath(S, path); return File.Exists(p) ? File.ReadAllBytes(p) : new byte[0]; }
        private string AppName() => Directory.Exists(Program.MapPath(S, "project")) ? "project" : "";
        private object[] IpPort() => new object[] { E("Port", 1), E("IpAddr", S.Ip), E("Netmask", S.Netmask), E("MacAddr", S.Mac) };
        private XElement DeviceType() => E("pDeviceType", E("DeviceType", S.ControllerType));
        private static XElement Module(string name, string version, long size, int link) => E("ModuleInfoBSP", E("sName", name), E("sDescription", name), E("sVersion", version), E("iSize", size), E("link", link));

        // A link's update status: not updated since it started (unknown), updating for a second after it was asked, then
        // idle with the update's result 0.
        private XElement IoLinkStatus(int link)
        {
            bool asked = IoUpdates.TryGetValue(link, out var at), done = asked && Clock() - at >= 1;
            return E("Entry", E("DeviceLinkStatus", done ? "DeviceLinkIdle" : asked ? "DeviceLinkBusy" : "DeviceLinkUnknown"),
                E("iLastUpdateResult", done ? 0 : -1), E("sLastUpdateResult", done ? "updated" : asked ? "updating" : "not updated"));
        }

        private object[] ResourceInfo()
        {
            var drive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(S.Flash)));
            long used = Directory.GetFiles(S.Flash, "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length);
            Func<string, long> size = d => Directory.Exists(Program.MapPath(S, d)) ? Directory.GetFiles(Program.MapPath(S, d), "*", SearchOption.AllDirectories).Sum(f => new FileInfo(f).Length) : 0;
            long total = Math.Min(uint.MaxValue, Math.Min(drive.TotalSize, used + drive.AvailableFreeSpace)); // the wire sizes are uint
            // Its memory: the heap it uses itself, out of the machine's memory (MemTotal of /proc/meminfo, in kB).
            long memUsed = GC.GetTotalMemory(false), memTotal = Math.Min(uint.MaxValue, 1024 * long.Parse(File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]));
            return A(E("MemInfo", E("TotalSize", memTotal), E("FreeSize", memTotal - memUsed), E("UsedSize", memUsed)),
                E("DiscInfo", E("TotalSize", total), E("FreeSize", total - used), E("UsedSize", used),
                    E("UsedDiscInfo", E("ApplSize", size("project")), E("DataSize", size("data")), E("FpgaSize", size("sys/config")), E("SystemSize", size("sys/bin")))));
        }

        public double Clock() => _clock.Elapsed.TotalSeconds;

        /// <summary>A server loop of its own, a task of the load measurement: its id.</summary>
        public int Task(string name)
        {
            lock (Lock) { Tasks.Add(Tuple.Create(name, (int)Thread.CurrentThread.Priority)); return Tasks.Count - 1; }
        }

        /// <summary>A request a task handled from start (Clock) to now: an activation of the measurement when it began after the trigger and ended within the duration.</summary>
        public void Handled(int task, double start)
        {
            double end = Clock();
            lock (Lock) if (LoadTriggered != 0 && start >= LoadStart && end <= LoadStart + LoadDuration / 1000.0) Activations.Add(Tuple.Create(task, start, end));
        }

        // The measurement from the trigger up to now or its duration (ms): each task's activations, their execution times
        // (min., max., average) and running time in µs, its load (running time over the measured time) and the total in
        // percent, the measured time (fLogTime) in µs; one core (LoadCore) in V2.
        private XElement[] Load(bool v2)
        {
            if (LoadTriggered == 0) return new XElement[] { E("dTimeStamp", 0.0), E("fLogTime", 0.0), E("fTotalLoad", 0.0) };
            double measured = Math.Min(Clock() - LoadStart, LoadDuration / 1000.0) * 1e6;
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            var tasks = Tasks.Select((t, id) =>
            {
                var times = Activations.Where(a => a.Item1 == id && (a.Item3 - LoadStart) * 1e6 <= measured).Select(a => (a.Item3 - a.Item2) * 1e6).ToList();
                double running = times.Sum(), load = measured > 0 ? 100 * running / measured : 0.0;
                return E("taskStatistics", v2 ? new XAttribute(xsi + "type", "ContextStatisticsV2") : null, E("id", id), E("name", t.Item1), E("load", load), E("priority", t.Item2),
                    E("numberOfActivations", times.Count), E("averageExeTime", times.Count > 0 ? running / times.Count : 0.0), E("minExeTime", times.DefaultIfEmpty().Min()),
                    E("maxExeTime", times.DefaultIfEmpty().Max()), E("runningTime", running), v2 ? E("LoadCore", load) : null);
            }).ToList();
            return new[] { E("dTimeStamp", LoadTriggered), E("fLogTime", measured), E("fTotalLoad", tasks.Sum(t => D(t, "load"))) }.Concat(tasks).ToArray();
        }

        private object[] EventBuffer(XElement r)
        {
            uint last = (uint)D(r, "uiLastEventCounter");
            bool v11 = r.Name.LocalName.EndsWith("V11");
            return A(E("pEventBuffer", E("uiLastEventCounter", Events.Count),
                Events.Skip((int)Math.Min(last, (uint)Events.Count)).Select(e => Detailed(new XElement(e), v11 ? "EventEBDetailedV11" : "EventEBDetailed", v11))));
        }

        // Every event the log names (its last state), or the pending ones: those whose last state is not 0.
        private IEnumerable<XElement> EventList(bool pendingOnly, bool v11) => Events.GroupBy(e => e.Element(Ns + "id").Value).Select(g => g.Last())
            .Where(e => !pendingOnly || e.Element(Ns + "state").Value != "0")
            .Select(e => { var x = new XElement(e) { Name = Ns + "pEventVectorPSE" }; x.Element(Ns + "timestamp").Remove(); return Detailed(x, v11 ? "EventPSEDetailedV11" : "EventPSEDetailed", v11); });

        private static XElement Detailed(XElement e, string type, bool v11)
        {
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            e.Add(new XAttribute(xsi + "type", type));
            if (v11) e.Element(Ns + "evclass").Value = Array.IndexOf(EventClasses, e.Element(Ns + "evclass").Value).ToString(CultureInfo.InvariantCulture);
            return e;
        }

        private static readonly string[] EventClasses = { "SoapEventClass-Invalid", "SoapEventClass-Event", "SoapEventClass-Warning", "SoapEventClass-Alarm", "SoapEventClass-Trip" };
        private static readonly string[] EventTriggers = { "SoapEventTrigger-Invalid", "SoapEventTrigger-Raising", "SoapEventTrigger-Falling", "SoapEventTrigger-Either" };
        private static string WireName(string[] names, string given) => names.FirstOrDefault(n => n == given || n.Substring(n.IndexOf('-') + 1) == given);

        // The fields a hand-written record gives, by name (null for one it leaves out).
        private static Func<string, string> Given(XElement record) => n => record.Elements().FirstOrDefault(e => e.Name.LocalName == n)?.Value;

        // A wire record with its fields in the wire's order; a field not given takes its default.
        private static XElement Fields(string name, string[] fields, object[] defaults, Func<string, string> given)
            => E(name, fields.Select((n, i) => E(n, given(n) ?? defaults[i])));

        private static readonly string[] SignalFields = { "uiGlobalId", "sName", "sUnit", "eType", "uiSize", "dValue", "dDefaultValue", "dMin", "dMax", "dStep", "uiGroup", "uiSubGroup", "bWriteable", "bColdRetain" };
        private static XElement Signal(uint id, Func<string, string> given)
            => Fields("FullSignalInfo", SignalFields, new object[] { id, "Signal" + id, "", "SoapDtDouble", 8, 0.0, 0.0, double.MinValue, double.MaxValue, 1.0, 0, 0, true, false }, given);

        private static readonly string[] LicenseFields = { "LicenseDeviceIdentity", "FirmCode", "ProductCode", "FeatureMapAvailable", "FeatureMap", "UnitCounterAvailable", "UnitCounter",
            "ActivationTimeAvailable", "ActivationTime", "ExpirationTimeAvailable", "ExpirationTime", "LicenseQuantityAvailable", "LicenseQuantity", "UsagePeriodeAvailable",
            "UsagePeriodeLifeTime", "UsagePeriodeStartTime", "MaintenancePeriodAvailable", "MaintenancePeriodStart", "MaintenancePeriodEnd", "mausFirmItemText" };
        private static readonly object[] LicenseDefaults = { "0", 0, 0, false, 0, false, 0, false, 0.0, false, 0.0, false, 0, false, 0, 0.0, false, 0.0, 0.0, "" };

        /// <summary>
        /// The remote context of a licence container it holds (0 = the controller's own, else a CM card's id) for a firm
        /// code: the controller, the container and the licences of that firm code it holds there; null for a container it
        /// does not hold.
        /// </summary>
        public string LicenceContext(string container, string firmCode)
        {
            if (container != "0" && !Dongles.Contains(container)) return null;
            var held = Licenses.Where(l => Child(l, "FirmCode").Value == firmCode
                && (Child(l, "LicenseDeviceIdentity").Value == container || container == "0" && !Dongles.Contains(Child(l, "LicenseDeviceIdentity").Value)));
            return string.Format("Licence context\r\nController: {0} {1}\r\nContainer: {2}\r\nFirmCode: {3}\r\n", S.ControllerType, S.Mac, container, firmCode)
                + string.Concat(held.Select(l => string.Format("License: ProductCode={0} FeatureMap={1} {2}\r\n", Child(l, "ProductCode").Value, Child(l, "FeatureMap").Value, Child(l, "mausFirmItemText").Value)));
        }

        private object[] SignalValues(XElement r, string idName, string outName, string itemName)
        {
            var result = new List<XElement>();
            foreach (var id in r.Descendants().Where(e => e.Name.LocalName == idName).Select(e => uint.Parse(e.Value)))
            {
                if (!Signals.TryGetValue(id, out var sig)) throw new SoapFault("SoapSignalModule", "SoapSignalGlobalIdFault");
                result.Add(E(itemName, E("uiGlobalId", id), E("dValue", Child(sig, "dValue").Value), itemName == "SigBaseInfo" ? Child(sig, "eType") : null));
            }
            return A(E("dTimestamp", Now()), E(outName, result));
        }

        private object[] SetSignals(XElement r)
        {
            var result = new List<XElement>();
            foreach (var item in r.Descendants().Where(e => e.Name.LocalName == "SigBaseInfo"))
            {
                uint id = (uint)D(item, "uiGlobalId");
                string value = Child(item, "dValue").Value, type = item.Elements().FirstOrDefault(e => e.Name.LocalName == "eType")?.Value ?? "SoapDtDouble";
                if (!Signals.TryGetValue(id, out var sig))
                    Signals[id] = sig = Signal(id, n => n == "eType" ? type : n == "dValue" ? value : null);
                SignalHistory.Add(Tuple.Create(Now(), id, Child(sig, "dValue").Value));
                Child(sig, "dValue").Value = value;
                result.Add(E("SigWriteInfo", E("uiGlobalId", id), E("dValueToWrite", value), E("dWrittenValue", value), E("eType", Child(sig, "eType").Value)));
            }
            return A(E("dTimestamp", Now()), E("sigWriteData", result));
        }

        private static XElement RecId(XElement r, Dictionary<uint, XElement> recorders)
            => recorders.TryGetValue((uint)D(r, "uiRecorderId"), out var c) ? c : throw new SoapFault("SoapTransRecModule", "SoapTransRecRecorderIdFault");

        private object[] ConfigTransRec(XElement r, string configName, string mode)
        {
            uint id = (uint)D(r, "uiRecorderId");
            var c = Child(r, configName);
            c.Add(E("eRecorderMode", mode));
            TransRecConfig[id] = c;
            TransRecState[id] = "TransRecSateRecording";
            return A();
        }

        private XElement TransRec(uint id, XElement c)
        {
            var signals = c.Elements().Where(e => e.Name.LocalName == "SignalConfig").ToList();
            return E("TransRec", E("StaticConfig", E("uiRecorderId", id), E("sRecorderName", "TransRec" + id), E("eRecorderMode", Child(c, "eRecorderMode").Value),
                    E("uiMaxNumSamples", 1000), E("uiMaxNumInputs", 16), E("uiDataTypeSize", 4), E("bWriteToFile", false), E("uiRecorderSampleTime", 1000)),
                E("RuntimeInfo", E("eState", TransRecState[id]), E("uiRecordedSamples", 0)),
                c.Elements().Where(e => e.Name.LocalName != "eRecorderMode").Select(e => e.Name.LocalName == "SignalConfig" || e.Name.LocalName == "TriggerConfig"
                    ? Listed(e, "sName", "sUnit", "eDataTypeId", "uiDataTypeSize", "bIsPSEData") : e),
                TransRecTriggered.ContainsKey(id) ? E("Records", E("uiRecorderId", id), E("bIsFile", false), E("uiFileNumber", 0), E("dTriggerTime", TransRecTriggered[id])) : null);
        }

        // The record holds the recorder's signals (configured ones, or in standard mode the signals the controller
        // holds), each sampled as its value stands, as big-endian singles: channel after channel, sample after sample.
        private XElement[] TransRecRecord(XElement r, bool file)
        {
            uint id = (uint)D(r, "uiRecorderId");
            var c = RecId(r, TransRecConfig);
            var ids = c.Elements(Ns + "SignalConfig").Where(e => Child(e, "bEnabled").Value == "true").Select(e => (uint)D(e, "uiGlobalId")).ToList();
            if (ids.Count == 0) ids = Signals.Keys.Take(16).ToList();
            var sample = c.Descendants(Ns + "uiNumSamples").FirstOrDefault();
            int samples = sample == null ? 0 : int.Parse(sample.Value, CultureInfo.InvariantCulture);
            var pretrig = c.Descendants(Ns + "uiNumPretrig").FirstOrDefault()?.Value ?? "0";
            var bytes = new List<byte>();
            for (int i = 0; i < samples; i++)
                foreach (var gid in ids)
                    bytes.AddRange(BitConverter.GetBytes(Signals.TryGetValue(gid, out var sig) ? (float)D(sig, "dValue") : 0f).Reverse());
            return new[] { E("Header", E("uiRecorderId", id), E("bIsFile", file), E("uiFileNumber", file ? D(r, "uiFileNumber") : 0),
                    E("dTriggerTime", TransRecTriggered.TryGetValue(id, out var t) ? t : Now()),
                    E("sRecorderName", "TransRec" + id), E("sApplicationName", AppName()), E("sApplicationVersion", "1.0.0"), E("sSoftwareRelease", S.Release),
                    E("eDataTypeId", "SoapDtSingle"), E("uiDataTypeSize", 4), E("uiSampleTime", 1000), E("uiNumInputs", ids.Count), E("uiNumSamples", samples), E("uiNumPretrig", pretrig),
                    E("eRecorderMode", Child(c, "eRecorderMode").Value)) }
                .Concat(ids.Select((gid, channel) => E("SignalConfig", E("bEnabled", true), E("uiChannel", channel), E("uiGlobalId", gid),
                    E("sName", Signals.TryGetValue(gid, out var held) ? Child(held, "sName").Value : "Signal" + gid), E("sUnit", held != null ? Child(held, "sUnit").Value : ""),
                    E("eDataTypeId", "SoapDtSingle"), E("uiDataTypeSize", 4), E("bIsPSEData", true))))
                .Concat(new[] { E("Samples", Convert.ToBase64String(bytes.ToArray())) }).ToArray();
        }

        // A configured channel as the controller lists it: a signal it holds is its own (PSE) data, with its name, unit,
        // type and size, as far as the wire record (fields) has them; a channel of a signal it doesn't hold stays as sent.
        private XElement Listed(XElement channel, params string[] fields)
        {
            if (!Signals.TryGetValue((uint)D(channel, "uiGlobalId"), out var held)) return channel;
            var of = new Dictionary<string, object> { ["sName"] = Child(held, "sName").Value, ["sUnit"] = Child(held, "sUnit").Value,
                ["eDataTypeId"] = Child(held, "eType").Value, ["uiDataTypeSize"] = Child(held, "uiSize").Value, ["bIsPSEData"] = true };
            return E(channel.Name.LocalName, channel.Elements().Where(e => !fields.Contains(e.Name.LocalName)), fields.Select(f => E(f, of[f])));
        }

        private IEnumerable<XElement> TrendConfig(XElement c)
            => c.Elements().Select(e => e.Name.LocalName == "SignalConfig" ? Listed(e, "eDataTypeId", "uiDataTypeSize") : e);

        // A held signal's value at a past time: the value it had before its first write after that time, else its value now.
        private string ValueAt(uint id, double time)
            => SignalHistory.FirstOrDefault(h => h.Item2 == id && h.Item1 > time)?.Item3 ?? (Signals.TryGetValue(id, out var s) ? Child(s, "dValue").Value : "0");

        // A sample in its 8-byte slot as the wire holds it: the value in the signal's type, big-endian, at the slot's start.
        private static byte[] Slot(string type, double value)
        {
            byte[] b = type == "SoapDtDouble" ? BitConverter.GetBytes(value) : type == "SoapDtSingle" ? BitConverter.GetBytes((float)value)
                : BitConverter.GetBytes((long)value).Take(type.EndsWith("32") ? 4 : type.EndsWith("16") ? 2 : 1).ToArray();
            return b.Reverse().Concat(new byte[8 - b.Length]).ToArray();
        }

        // A fast-trend recorder samples its signals every uiNumDec sample times (µs) from when it was configured, into
        // buffers of uiNumSamples samples numbered from 1; its ring of uiTotalSamples samples keeps the latest buffers. It
        // answers the buffer after the one asked for (or the oldest it keeps): a row of 8-byte slots a sample, one slot a
        // channel, and the sample times, big-endian; a buffer not yet full is not yet available.
        private object[] TrendRecord(XElement r)
        {
            uint id = (uint)D(r, "uiRecorderId");
            var c = RecId(r, TrendRecConfig);
            var info = TrendStatic(id);
            long n = Math.Max(1, (long)D(c, "uiNumSamples")), ring = Math.Max(1, (long)D(info, "uiTotalSamples") / n);
            double period = Math.Max(1, D(c, "uiNumDec")) * D(info, "uiRecorderSampleTime") / 1e6, start = TrendRecStarted[id];
            long max = (long)((Now() - start) / period) / n, min = Math.Max(1, max - ring + 1), k = Math.Max((long)D(r, "uiPrevBufferNumber") + 1, min);
            if (k > max) throw new SoapFault("SoapTrendRecModule", "SoapTrendRecReadBufferNotYetAvailableFault");
            var channels = c.Elements(Ns + "SignalConfig").ToList();
            var times = new List<byte>();
            var samples = new List<byte>();
            for (long i = (k - 1) * n; i < k * n; i++)
            {
                double t = start + (i + 1) * period;
                times.AddRange(BitConverter.GetBytes(t).Reverse());
                var row = new byte[8 * channels.Count];
                foreach (var ch in channels.Where(ch => Child(ch, "bEnabled").Value == "true" && D(ch, "uiChannel") < channels.Count))
                {
                    uint gid = (uint)D(ch, "uiGlobalId");
                    Slot(Signals.TryGetValue(gid, out var sig) ? Child(sig, "eType").Value : "SoapDtDouble", double.Parse(ValueAt(gid, t), CultureInfo.InvariantCulture)).CopyTo(row, 8 * (int)D(ch, "uiChannel"));
                }
                samples.AddRange(row);
            }
            return A(E("TrendRecRecord", info, TrendConfig(c), E("BufferNumber", E("uiBufferNumber", k), E("uiBufferNumberMin", min), E("uiBufferNumberMax", max)),
                E("Timestamps", Convert.ToBase64String(times.ToArray())), E("Samples", Convert.ToBase64String(samples.ToArray()))));
        }

        private XElement TrendStatic(uint id) => E("StaticConfig", E("uiRecorderId", id), E("sRecorderName", "TrendRec" + id), E("uiTotalSamples", 1000),
            E("uiMaxNumInputs", 16), E("uiDataTypeSize", 8), E("uiRecorderSampleTime", 1000));

        private int DeleteFiles(string dir)
        {
            var d = Program.MapPath(S, dir);
            if (!Directory.Exists(d)) return 0;
            var files = Directory.GetFiles(d);
            foreach (var f in files) File.Delete(f);
            return files.Length;
        }
    }

    internal class SoapServer
    {
        private const string Env = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly DeviceState _state;
        private readonly HttpListener _listener = new HttpListener();
        private readonly int _task;

        public SoapServer(DeviceState state, int port)
        {
            _state = state;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _task = state.Task("SOAP " + port);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() => { while (true) { var c = _listener.GetContext(); ThreadPool.QueueUserWorkItem(_ => Answer(c)); } }) { IsBackground = true }.Start();
        }

        private void Answer(HttpListenerContext ctx)
        {
            double start = _state.Clock();
            XNamespace soap = Env;
            XElement body;
            int status = 200;
            string op = "?";
            try
            {
                var request = XDocument.Load(ctx.Request.InputStream).Root.Element(soap + "Body").Elements().First();
                op = request.Name.LocalName;
                Console.WriteLine("SOAP {0} {1}", ctx.Request.LocalEndPoint.Port, op);
                if (!_state.Ops.TryGetValue(op, out var handler)) throw new SoapFault("SoapNoModule", "SoapInternalErrorFault");
                object[] children;
                lock (_state.Lock) children = handler(request);
                body = new XElement(DeviceState.Ns + (op + "Response"), children);
            }
            catch (Exception ex)
            {
                var f = ex as SoapFault ?? new SoapFault("SoapNoModule", "SoapInternalErrorFault");
                status = 500;
                body = new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", op + ": " + ex.Message),
                    new XElement("detail", DeviceState.E("ExceptionData", DeviceState.E("eErrorCode", f.Error), DeviceState.E("eSubErrorCode", f.SubError))));
            }
            var doc = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Env),
                new XAttribute(XNamespace.Xmlns + "xsi", "http://www.w3.org/2001/XMLSchema-instance"), new XElement(soap + "Body", body)));
            var bytes = Encoding.UTF8.GetBytes(doc.Declaration + doc.ToString(SaveOptions.DisableFormatting));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
            _state.Handled(_task, start);
        }
    }
}
