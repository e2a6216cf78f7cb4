using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Modules.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using RENLEZA.Win.UI.Modules.DeviceEvents.Services;
using RENLEZA.Win.UI.Modules.DeviceEvents.Util;
using Xunit;

namespace Tabs.Tests
{
    public class EventsTests
    {
        private static readonly DateTime Stamp = new DateTime(2026, 3, 1, 10, 0, 0);

        // Event log filter (077 EventLogMonitor, as the events tab's "filter by date"): the log shows N events from the
        // stamp on, then the N events just before it.
        [Fact]
        public void EventLogFilterShowsEventsAroundTheStamp()
        {
            var service = new FakeEventService();
            for (int minute = -3; minute <= 2; minute++)
                service.Log(Event("E" + minute, DeviceEventType.Error, Stamp.AddMinutes(minute)));
            var log = new FakeEventLog();
            using (var monitor = new EventLogMonitor(log, service))
            {
                monitor.FilterByDate(Stamp, 2);
            }
            Assert.Equal(new[] { "E0", "E1", "E-2", "E-1" }, log.Listed.Select(e => e.EventDescriptor.Name));
        }

        // Pending events (077 PendingEventList): the device's pending events go to the faults list (error grade) or the
        // alarms list.
        [Fact]
        public void PendingEventsAreSplitIntoAlarmsAndFaults()
        {
            var list = new TestPendingEventList();
            list.SetEvents(new DeviceEventCollection
            {
                Event("Overcurrent", DeviceEventType.Error, Stamp),
                Event("Fan warning", DeviceEventType.Warning, Stamp),
                Event("Trip", DeviceEventType.SystemAlarm, Stamp)
            });
            Assert.Equal(new[] { "Fan warning" }, list.Alarms);
            Assert.Equal(new[] { "Overcurrent", "Trip" }, list.Faults);
        }

        // CSV export of the events tab (077 BaseExportService): the logged events, then the pending ones under their title.
        [Fact]
        public void EventsCsvHoldsLoggedThenPendingEvents()
        {
            var service = new FakeEventService();
            service.Log(Event("Logged", DeviceEventType.Warning, Stamp));
            service.Pending.Add(Event("Still pending", DeviceEventType.Alarm, Stamp));
            string csv = Path.Combine(Path.GetTempPath(), "events-" + Guid.NewGuid().ToString("N") + ".csv");
            TestExport.Write(csv, service);
            string[] lines = File.ReadAllLines(csv);
            int pendingTitle = Array.FindIndex(lines, l => l.Contains("Still pending")) - 1;
            Assert.Contains("Logged", lines[1]);
            Assert.True(pendingTitle > 1);
            Assert.DoesNotContain(lines.Take(pendingTitle), l => l.Contains("Still pending"));
        }

        // CSV export of the pending events only (077 BaseExportService): each pending event is written once.
        [Fact]
        public void PendingOnlyCsvHoldsEachPendingEventOnce()
        {
            var service = new FakeEventService();
            service.Pending.Add(Event("Still pending", DeviceEventType.Alarm, Stamp));
            string csv = Path.Combine(Path.GetTempPath(), "events-" + Guid.NewGuid().ToString("N") + ".csv");
            TestExport.WritePending(csv, service);
            Assert.Single(File.ReadAllLines(csv), l => l.Contains("Still pending"));
        }

        // Event log monitor (077 EventLogMonitor) made without an event service, as the events tab makes it before a
        // device is chosen: a refresh lists no events.
        [Fact]
        public void MonitorWithoutAnEventServiceListsNoEvents()
        {
            var log = new FakeEventLog();
            using (var monitor = new EventLogMonitor(log, (IDeviceEventService)null))
            {
                monitor.RefreshLog();
            }
            Assert.Empty(log.Listed);
        }

        private static IDeviceEvent Event(string name, DeviceEventType type, DateTime time)
        {
            var descriptor = new DeviceEventDescriptor { Name = name, EventType = type, QualifiedName = name, SourceId = "M/S" };
            descriptor.DeviceInformation = new DeviceInformationBase();
            return new DeviceEvent(descriptor, Guid.NewGuid().ToString()) { Timestamp = time, Status = DeviceEventStatus.Active };
        }

        private sealed class TestExport : BaseExportService
        {
            public static void Write(string file, IDeviceEventService service)
            {
                WriteCsvData(file, new[] { service }, false);
            }

            public static void WritePending(string file, IDeviceEventService service)
            {
                WriteCsvData(file, new[] { service }, true);
            }

            protected override string GetSuggestedPath(string suggestedPath) { return suggestedPath; }
        }

        private sealed class TestPendingEventList : PendingEventList
        {
            public IEnumerable<string> Alarms { get { return Names(alarmsGrid.DataSource); } }
            public IEnumerable<string> Faults { get { return Names(faultsGrid.DataSource); } }

            private static IEnumerable<string> Names(object rows)
            {
                return ((IEnumerable<PendingEventRow>)rows).Select(r => r.Alarm.Substring(r.Alarm.IndexOf("  ", StringComparison.Ordinal) + 2));
            }
        }

        private sealed class FakeEventLog : IDeviceEventLog
        {
            public List<IDeviceEvent> Listed = new List<IDeviceEvent>();
            public bool Freezed { get; set; }
            public IBoundGridHandler<IDeviceEvent> GridHandler { get { return null; } }
            public void ListEvents(DeviceEventCollection events) { Listed = events.Cast<IDeviceEvent>().ToList(); }
            public void Clear() { }
            public void RefreshData() { }
            public void FilterByDate(DateTime stamp) { }
            public bool InvokeRequired { get { return false; } }
            public IAsyncResult BeginInvoke(Delegate method, object[] args) { throw new NotSupportedException(); }
            public object EndInvoke(IAsyncResult result) { throw new NotSupportedException(); }
            public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }
            public void Dispose() { }
        }

        // Stand-in for a device's event service: holds the events it is given.
        private sealed class FakeEventService : DeviceEventServiceBase
        {
            public readonly DeviceEventCollection Pending = new DeviceEventCollection();

            public FakeEventService()
                : base(() => new IDeviceEventLogFileWriter[0], new Lazy<AppEnvironmentSettingsProvider>(() => null))
            {
            }

            public void Log(IDeviceEvent deviceEvent) { LoggedEvents.Add(deviceEvent); }
            public override bool IsAutoRestarted { get { return false; } }
            public override DeviceEventCollection GetLoggedEvents(bool filtered) { return new DeviceEventCollection(LoggedEvents); }
            public override bool AllowResolvePendingEvents { get { return false; } }
            public override bool AllowClearEvents { get { return false; } }
            public override bool AcknowledgeEvent(IDeviceEvent deviceEvent) { return false; }
            public override DeviceEventCollection GetPendingEvents() { return new DeviceEventCollection(Pending); }
            public override DeviceEventCollection GetPendingEvents(string sourceId) { return GetPendingEvents(); }
            public override DeviceEventCollection GetPendingEvents(string sourceId, int severity) { return GetPendingEvents(); }
            public override void ResolvePendingEvents() { }
            public override void ClearEvents() { }
            public override string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor) { return null; }
        }
    }
}
