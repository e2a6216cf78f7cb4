/*
 * Runs a set of collection subtasks under the name "Device Reporting" and, when a Finished status
 * is reported, passes its shared entries collection to a consumer.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
using DRAVEVIO.CT.Plugins.TasksCore;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.Tasks
{
    public class DeviceReportingTask : AggregatingTask
    {
        private readonly ICollection<DeviceReportingEntry> _entries;
        private readonly IConsumer<IEnumerable<DeviceReportingEntry>> _consumer;

        public DeviceReportingTask(IEnumerable<ICollectionTask> subtasks, ICollection<DeviceReportingEntry> entries, IConsumer<IEnumerable<DeviceReportingEntry>> consumer)
            : base("Device Reporting", subtasks)
        {
            if (entries == null)
            {
                throw new ArgumentNullException("entries");
            }
            if (consumer == null)
            {
                throw new ArgumentNullException("consumer");
            }

            _entries = entries;
            _consumer = consumer;
        }

        protected override void OnCollectorStatusChanged(StatusChangedEventArgs e)
        {
            if (e.Status == TaskStatus.Finished)
            {
                // The collection itself is passed, not a copy, so the consumer sees whatever has
                // been added by then. Every Finished change calls the consumer again, and it
                // always runs before the base handler.
                _consumer.Consume(_entries);
            }
            base.OnCollectorStatusChanged(e);
        }
    }
}
