/*
 * Event data for a moved entry. The raiser sets the source and destination groups after
 * construction through the settable properties.
 */
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Util.Logs.ScalingGroups
{
    public class LogEntryMovedEventArgs : LogEntryEventArgs
    {
        public VirtualLogGroup Source { get; set; }

        public VirtualLogGroup Destination { get; set; }

        public LogEntryMovedEventArgs(LogEntry entry)
            : base(entry)
        {
        }
    }
}
