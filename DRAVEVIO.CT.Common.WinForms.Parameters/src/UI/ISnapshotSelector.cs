using DRAVEVIO.CT.Common.WinForms.Parameters.Events;
using RENLEZA.Framework.Plugins.Snapshots;
using System;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    /// <summary>
    /// Interface for snapshot selector.
    /// </summary>
    public interface ISnapshotSelector
    {
        /// <summary>
        /// Updates the list of snapshots.
        /// </summary>
        /// <param name="snapshots">The snapshots.</param>
        /// <param name="currentSnapshot"></param>
        void UpdateList(ICollection<SnapshotDataProvider> snapshots, SnapshotDataProvider currentSnapshot);

        /// <summary>
        /// Occurs when a snapshot is selected.
        /// </summary>
        event EventHandler<SnapshotSelectedEventArgs> SnapshotSelected;

        /// <summary>
        /// Occurs before the time when the snapshots list is shown.
        /// </summary>
        event EventHandler BeforeSnapshotsListShown;
    }

}
