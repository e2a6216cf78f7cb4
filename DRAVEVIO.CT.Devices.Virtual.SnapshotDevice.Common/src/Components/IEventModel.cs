/*
 * Defines an event catalogue that keeps a list of simulated events, which callers can add to, and
 * looks up full event definitions by their numeric id.
 */
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using System.Collections.Generic;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common;

namespace DRAVEVIO.CT.Devices.Virtual.SnapshotDevice.Common.Components
{
    internal interface IEventModel
    {
        IList<EventDescription> SimulatedEvents { get; }
        void AddSimulatedEvent(EventDescription eventDescription);
        EventPSEDetailedV11 GetEventDefinition(uint eventId);
    }
}
