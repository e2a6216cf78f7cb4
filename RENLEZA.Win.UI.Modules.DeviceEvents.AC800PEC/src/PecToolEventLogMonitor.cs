using RENLEZA.Devices.Services.DeviceEvents;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using RENLEZA.Win.UI.Modules.DeviceEvents.Util;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    /// <summary>
    /// The event log monitor of the events tab, whose event service follows the active device.
    /// </summary>
    internal class PecToolEventLogMonitor : EventLogMonitor
    {
        public PecToolEventLogMonitor(IDeviceEventLog eventLog, IDeviceEventService eventService)
            : base(eventLog, eventService)
        {
        }

        /// <summary>
        /// Sets the one event service whose log is shown (null: none).
        /// </summary>
        public IDeviceEventService DeviceEventService
        {
            set
            {
                foreach (IDeviceEventService service in EventServices)
                {
                    service.LoggedEventsChanged -= OnEventsLogged;
                }
                EventServices.Clear();
                if (value != null)
                {
                    EventServices.Add(value);
                    value.LoggedEventsChanged += OnEventsLogged;
                }
            }
        }
    }
}
