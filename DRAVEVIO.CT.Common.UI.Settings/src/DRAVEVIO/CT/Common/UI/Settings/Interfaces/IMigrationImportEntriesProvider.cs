using System.Collections.Generic;

namespace DRAVEVIO.CT.Common.UI.Settings.Interfaces
{
    /// <summary>
    /// Represents the interface of a provider for import entries.
    /// </summary>
    public interface IMigrationImportEntriesProvider
    {
        /// <summary>
        /// Gets a list of migration import entries that are to be imported.
        /// </summary>
        IEnumerable<IMigrationImportEntry> GetSelectedImportEntries();
    }
}
