/*
 * A sequence of history entries to which new entries can be added.
 */
using System.Collections.Generic;

namespace RENLEZA.Win.UI.Common
{
    public interface IHistory<THistoryEntry> : IEnumerable<THistoryEntry>
    {
        void AddToHistory(THistoryEntry newEntry);
    }
}
