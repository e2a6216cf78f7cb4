/*
 * Carries a list of device events and an update time to handlers of the logged-events
 * notification, with both values fixed when the object is built.
 */
namespace RENLEZA.Devices.Services.DeviceEvents
{
    using System;
    using System.Collections.Generic;
    using RENLEZA.Core.Platform.DeviceEvents;

    /// <summary>
    /// Event arguments for <see cref="IDeviceEventService.LoggedEventsChanged"/> event.
    /// </summary>
    public class EventLoggerEventArgs : EventArgs
    {
        private readonly List<IDeviceEvent> deviceEvents;
        public List<IDeviceEvent> DeviceEvents
        {
            get
            {
                return deviceEvents;
            }
        }
        /// <summary>
        /// Its DateTime(0) default is always replaced by the constructor argument.
        /// </summary>
        private DateTime updateTime = new DateTime(0);
        public DateTime LastUpdateTime
        {
            get
            {
                return updateTime;
            }
        }

        public EventLoggerEventArgs(IEnumerable<IDeviceEvent> events, DateTime updateTime)
        {
            // Copies the sequence into a new list, so a null sequence throws
            // ArgumentNullException. The getter returns this same list to every handler.
            deviceEvents = new List<IDeviceEvent>(events);
            this.updateTime = updateTime;
        }
    }
}
