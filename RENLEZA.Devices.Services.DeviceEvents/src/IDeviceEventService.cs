namespace RENLEZA.Devices.Services.DeviceEvents
{
    using System;
    using RENLEZA.Core.Platform.DeviceEvents;
    using RENLEZA.Core.Platform.Devices;

    /// <summary>
    /// Interface for notification providers. 
    /// </summary>
    public interface IDeviceEventService : IDeviceService
    {
        /// <summary>
        /// Gets the device information.
        /// </summary>
        IDeviceInformation DeviceInformation { get; }

        /// <summary>
        /// Gets a value indicating whether resolving notifications is supported.
        /// </summary>
        bool AllowResolvePendingEvents { get; }

        /// <summary>
        /// Gets a value indicating whether clearing notifications is supported.
        /// </summary>
        bool AllowClearEvents { get; }

        /// <summary>
        /// Gets the last update time.
        /// </summary>
        DateTime LastUpdateTime { get; }

        /// <summary>
        /// Occurs when the logged events has been changed.
        /// </summary>
        event EventHandler<EventLoggerEventArgs> LoggedEventsChanged;

        /// <summary>
        /// Occurs when the pending events has been changed.
        /// </summary>
        event EventHandler<EventArgs> PendingEventsChanged;

        /// <summary>
        /// Acknowledges the specified notification.
        /// </summary>
        /// <param name="deviceEvent">The notification.</param>
        /// <returns>
        /// <see langword="true" /> if the notification is acknowledged.
        /// </returns>
        bool AcknowledgeEvent(IDeviceEvent deviceEvent);

        /// <summary>
        /// Gets the logged events.
        /// </summary>
        /// <returns>
        /// The logged events.
        /// </returns>
        DeviceEventCollection GetLoggedEvents();

        /// <summary>
        /// Gets the logged events.
        /// </summary>
        /// <param name="filtered">
        /// If <see langword="true"/> filtered events are retrieved.
        /// If <see langword="false"/> this is equivalent to <see cref="GetLoggedEvents()"/>.
        /// </param>
        DeviceEventCollection GetLoggedEvents(bool filtered);

        /// <summary>
        /// Gets the pending events.
        /// </summary>
        /// <returns>
        /// The pending events.
        /// </returns>
        DeviceEventCollection GetPendingEvents();

        /// <summary>
        /// Gets the pending events.
        /// </summary>
        /// <param name="sourceId">The source id.</param>
        /// <returns>
        /// The pending events.
        /// </returns>
        DeviceEventCollection GetPendingEvents(string sourceId);

        /// <summary>
        /// Gets the pending events.
        /// </summary>
        /// <param name="sourceId">The source id.</param>
        /// <param name="severity">The event severity.</param>
        /// <returns>
        /// The pending events.
        /// </returns>
        DeviceEventCollection GetPendingEvents(string sourceId, int severity);

        /// <summary>
        /// Resolves the pending events.
        /// </summary>
        void ResolvePendingEvents();

        /// <summary>
        /// Clears the events.
        /// </summary>
        void ClearEvents();

        /// <summary>
        /// Resolves the event description.
        /// </summary>
        /// <param name="eventDescriptor">The event descriptor.</param>
        /// <returns>
        /// The description of the event.
        /// </returns>
        string ResolveEventDescription(IDeviceEventDescriptor eventDescriptor);
    }
}
