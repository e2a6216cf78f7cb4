/*
 * Event data carrying one SnapshotDataProvider, set once by the constructor and read-only outside
 * the class afterwards.
 */
using System;
using RENLEZA.Framework.Plugins.Snapshots;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Events
{
    public class SnapshotSelectedEventArgs : EventArgs
    {
        public SnapshotDataProvider SelectedSnapshot
        {
            get;
            private set;
        }

        public SnapshotSelectedEventArgs(SnapshotDataProvider selectedSnapshot)
        {
            SelectedSnapshot = selectedSnapshot;
        }
    }
}
