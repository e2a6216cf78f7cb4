/*
 * Collection of log entries keyed by each entry's Index. It adds linear lookups by data point id
 * or by descriptor name, each returning null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Util;

namespace RENLEZA.Util.Logs.LogEntries
{
    public class LogEntryCollection : NumericallyKeyedCollection<LogEntry>
    {
        public LogEntryCollection()
        {
        }

        public LogEntryCollection(IEnumerable<LogEntry> items) : base(items)
        {
        }

        public LogEntry TryGetByDataPoint(int dataPointId)
        {
            return Items.FirstOrDefault(
                item => item.DataPoint.DataPointId == dataPointId);
        }

        public LogEntry TryGetBySignalId(string signalId)
        {
            // A signal id is matched against the descriptor's Name. The first match wins if
            // several entries share a name.
            return Items.FirstOrDefault(
                item => item.DataPoint.Name == signalId);
        }

        protected override int GetKeyForItem(LogEntry item)
        {
            // Because the key is Index, an entry is found by its Index and not by its position.
            return item.Index;
        }
    }
}
