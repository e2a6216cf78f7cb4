using System.Collections.Generic;

namespace DRAVEVIO.CT.Common.UI.Settings
{
    /// <summary>
    /// Represents a provider for selected migration exports.
    /// </summary>
    public interface IMigrationExportEntriesProvider
    {
        /// <summary>
        /// Gets the migration export entries that have been selected.
        /// </summary>
        IEnumerable<IMigrationExportEntry> GetSelectedExportEntries();
    }
}
