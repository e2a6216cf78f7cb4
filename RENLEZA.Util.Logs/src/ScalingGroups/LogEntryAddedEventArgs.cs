/*
 * Event data for an entry added to a virtual group; it carries only the entry.
 */
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Util.Logs.ScalingGroups
{
    public class LogEntryAddedEventArgs : LogEntryEventArgs
    {
        public LogEntryAddedEventArgs(LogEntry entry)
            : base(entry)
        {
        }
    }
}
