/*
 * Minimal view of a group: its numeric index and its log entries.
 */
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Util.Logs.ScalingGroups
{
    public interface IIndexedLogEntriesGroup
    {
        int Index { get; }

        LogEntryCollection LogEntries { get; }
    }
}
