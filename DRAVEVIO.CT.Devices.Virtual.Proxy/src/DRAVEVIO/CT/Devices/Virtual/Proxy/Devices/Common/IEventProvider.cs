using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents an event provider.
    /// </summary>
    public interface IEventProvider
    {
        /// <summary>
        /// Gets the events list
        /// </summary>
        IList<EventPSEDetailedV11> EventsList { get; }

        /// <summary>
        /// Gets the events list
        /// </summary>
        IList<EventPSEDetailedV11> PendingEventsList { get; }

        /// <summary>
        /// Called to initialize the provider.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Called to reload the data management into the last valid configuration.
        /// </summary>
        void Reload();

        /// <summary>
        /// Called to read the event buffer from the point observed by the caller as the latest information/state on a event buffer state.
        /// </summary>
        /// <param name="lastEventCounter">The value that represents the last event counter acknowledged by the caller on a previous similar request and is not anymore required by the caller.</param>
        /// <returns>The present event vector buffer state that effectively includes all data from events available in the event buffer from the passed argument, respectively a new event vector state.</returns>
        EventVectorEB ReadEventBuffer(uint lastEventCounter);

        /// <summary>
        /// Called to retrieve a value indicating whether new events are available in the event buffer following the given input.
        /// </summary>
        /// <param name="lastEventCounter">The value that represents the last event counter acknowledged by the caller on a previous similar request and is not anymore required by the caller.</param>
        /// <returns>A boolean value representing a affirmative correspondence to a evaluation of whether there are new events or not.</returns>
        bool NewEventsAvailable(uint lastEventCounter);


        /// <summary>
        /// Called to clear the event buffer.
        /// </summary>
        void ClearEventBuffer();
    }
}
