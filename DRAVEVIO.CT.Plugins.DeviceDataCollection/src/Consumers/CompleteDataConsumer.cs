/*
 * Stores the CompleteData result from a device reporting call on the one DeviceReportingEntry
 * given at construction, so that entry carries the data that is later serialized.
 */
using System;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
using DRAVEVIO.CT.Plugins.TasksCore;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Consumers
{
    public class CompleteDataConsumer : IConsumer<global::RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting.CompleteData>
    {
        private readonly DeviceReportingEntry _entry;

        public CompleteDataConsumer(DeviceReportingEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            _entry = entry;
        }

        public void Consume(global::RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting.CompleteData result)
        {
            // Each call overwrites Data, so only the latest result is kept.
            _entry.Data = result;
        }
    }
}
