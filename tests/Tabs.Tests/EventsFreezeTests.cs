using System;
using System.Linq;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC;
using RENLEZA.Win.UI.Modules.DeviceEvents.Util;
using Xunit;

namespace Tabs.Tests
{
    public class EventsFreezeTests
    {
        // "Freeze" of the events tab (078 sets its log's Freezed): while frozen, the events the controller logs meanwhile
        // don't reach the grid; unfrozen, the next refresh shows them.
        [Fact]
        public void FrozenEventLogShowsNewEventsOnlyWhenUnfrozen()
        {
            var service = new Service();
            service.Log("First");
            using (var log = new PecToolDeviceEventLog())
            using (var monitor = new EventLogMonitor(log, service))
            {
                monitor.RefreshLog();
                log.Freezed = true;
                service.Log("Second");
                monitor.RefreshLog();
                Assert.Equal(new[] { "First" }, log.GridHandler.Items.Select(e => e.EventDescriptor.Name));

                log.Freezed = false;
                monitor.RefreshLog();
                Assert.Equal(new[] { "First", "Second" }, log.GridHandler.Items.Select(e => e.EventDescriptor.Name));
            }
        }

        // Stand-in for a controller's event service: logs the events it is given and says so.
        private sealed class Service : DeviceEventServiceBase
        {
            public Service() : base(() => new IDeviceEventLogFileWriter[0], new Lazy<AppEnvironmentSettingsProvider>(() => null)) { }

            public void Log(string name)
            {
                var descriptor = new DeviceEventDescriptor { Name = name, EventType = DeviceEventType.Warning, QualifiedName = name, SourceId = "M/S", DeviceInformation = new DeviceInformationBase() };
                var deviceEvent = new DeviceEvent(descriptor, Guid.NewGuid().ToString()) { Timestamp = DateTime.Now, Status = DeviceEventStatus.Active };
                LoggedEvents.Add(deviceEvent);
                RaiseEventsLoggedEvent(new EventLoggerEventArgs(new[] { deviceEvent }, DateTime.Now));
            }

            public override bool IsAutoRestarted { get { return false; } }
            public override DeviceEventCollection GetLoggedEvents(bool filtered) { return new DeviceEventCollection(LoggedEvents); }
            public override bool AllowResolvePendingEvents { get { return false; } }
            public override bool AllowClearEvents { get { return false; } }
            public override bool AcknowledgeEvent(IDeviceEvent deviceEvent) { return false; }
            public override DeviceEventCollection GetPendingEvents() { return new DeviceEventCollection(); }
            public override DeviceEventCollection GetPendingEvents(string sourceId) { return GetPendingEvents(); }
            public override DeviceEventCollection GetPendingEvents(string sourceId, int severity) { return GetPendingEvents(); }
            public override void ResolvePendingEvents() { }
            public override void ClearEvents() { }
            public override string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor) { return null; }
        }
    }
}
