/*
 * Describes an event log view over IDeviceEvent items that can be frozen, disposed and invoked
 * across threads, and that lists, clears, refreshes or date-filters events.
 */
using System;
using System.ComponentModel;
using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces
{
    public interface IDeviceEventLog : ISynchronizeInvoke, IDisposable
    {
        bool Freezed { get; set; }
        IBoundGridHandler<IDeviceEvent> GridHandler { get; }

        void ListEvents(DeviceEventCollection events);
        void Clear();
        void RefreshData();

        void FilterByDate(DateTime stamp);
    }
}
