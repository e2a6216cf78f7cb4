/*
 * Tracks which data rows of one grid scroll region are on screen, keyed by the value in a chosen
 * column. Scroll and resize events for that region, plus row delete, insert and sort events from
 * the whole grid, all restart one Windows Forms timer, and the region is read again only when that
 * timer ticks. The new snapshot is compared with the cached one by key to build lists of rows that
 * appeared and rows that disappeared. The cache is then replaced and listeners get both lists.
 * GetVisibleRows and GetVisibleRowKeys read the same cache, so they report the last tick or key
 * change, not always what is on screen now.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using RENLEZA.Win.UI.Common.Util;

namespace RENLEZA.Win.UI.Common.Controls
{
    /// <summary>
    /// Allows the consumer to listen for changes to the visible rows of a given grid.
    /// Handles row additions, deletions, and scrolling of the grid.
    /// </summary>
    public class VisibleGridRowsMonitor : IDisposable
    {
        private UltraGrid grid;
        private readonly RowScrollRegion region;
        private String idColumnKey;
        private Timer timer;
        /// <summary>
        /// Maps each visible data row's key-column value to its row; it is always replaced whole by
        /// a new GetRowCache result and never edited in place.
        /// </summary>
        private Dictionary<Object, UltraGridRow> visibleRowCache;

        /// <summary>
        /// An amount of time to wait after a grid change to fire off a VisibleRowsChanged event
        /// </summary>
        public int EventDelay
        {
            get { return timer.Interval; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                timer.Interval = value;
            }
        }

        /// <summary>
        /// Gets or sets the grid column used to identify rows.  You need to set this value
        /// on the grid should you get a VisibleRowChangeEventArgs argument and call GetVisibleRows
        /// </summary>
        public String IdColumnKey
        {
            get { return idColumnKey; }
            set
            {
                idColumnKey = value;
                // Rebuilding at once, without raising an event, makes the next tick compare keys
                // taken from the new column rather than mixing old and new key values.
                visibleRowCache = GetRowCache();
            }
        }

        /// <summary>
        /// A flag denoting whether this object has been disposed
        /// </summary>
        public bool Disposed { get; protected set; }

        /// <summary>
        /// The event to register with to be notified about changes to the visible rows
        /// </summary>
        public event EventHandler<VisibleRowChangeEventArgs> VisibleRowsChanged;

        /// <param name="grid">The grid to monitor</param>
        /// <param name="idColumnKey">The unique ID column used to keep track of rows</param>
        public VisibleGridRowsMonitor(UltraGrid grid, String idColumnKey) :
            this(grid, grid.DisplayLayout.RowScrollRegions[0], idColumnKey)
        {
        }

        /// <param name="grid">The grid to monitor</param>
        /// <param name="region">The scrolling region to monitor</param>
        /// <param name="idColumnKey">The unique ID column used to keep track of rows</param>
        public VisibleGridRowsMonitor(UltraGrid grid, RowScrollRegion region, String idColumnKey)
        {
            this.grid = grid;
            this.region = region;
            this.idColumnKey = idColumnKey;
            timer = new Timer();
            // Default quiet period of 500 ms, changeable through EventDelay.
            timer.Interval = 500;
            timer.Tick += OnTimer;
            // This first snapshot is the baseline, so rows already visible at construction are
            // never reported as added.
            visibleRowCache = GetRowCache();
            // The scroll and size events name their region and are filtered in
            // OnRowScrollRegionEvent; the three grid-wide events below restart the timer whichever
            // region they touch.
            grid.AfterRowRegionScroll += OnRowScrollRegionEvent;
            grid.AfterRowRegionSize += OnRowScrollRegionEvent;
            grid.AfterRowsDeleted += OnScrollRegionAffectingEvent;
            grid.AfterRowInsert += OnScrollRegionAffectingEvent;
            grid.AfterSortChange += OnScrollRegionAffectingEvent;
        }

        private Dictionary<Object, UltraGridRow> GetRowCache()
        {
            Dictionary<Object, UltraGridRow> cache = new Dictionary<object, UltraGridRow>();

            // Rows whose key cell is null are skipped below, so they never appear in either the
            // added or the deleted list.
            foreach (VisibleRow v in region.VisibleRows)
            {
                UltraGridRow row = v.Row;

                // Group By rows aren't data rows
                if (row.IsDataRow)
                {
                    UltraGridCell cell = row.Cells[idColumnKey];
                    if (cell.Value != null)
                    {
                        // Dictionary.Add throws if two visible rows share a key value, so the key
                        // column must hold distinct values among the rows on screen.
                        cache.Add(cell.Value, row);
                    }
                }
            }
            return cache;
        }

        /// <summary>
        /// Restarts the event delay timer, after which a VisibleRowsChanged event notification is sent to consumers.
        /// </summary>
        protected void LaunchTimer()
        {
            // With no subscribers the timer stays off, so a later subscriber's first event
            // compares against whatever cache was taken last.
            if (VisibleRowsChanged == null)
            {
                // no one listening for changes
                return;
            }

            // Turning the timer off and on restarts its countdown, so with a 500 ms delay and
            // scroll events every 100 ms, one tick fires 500 ms after the last event.
            timer.Enabled = false;
            timer.Enabled = true;
        }
		
        /// <summary>
        /// Used to directly monitor for specific event sources.   For example, you can use directly assign it to an
        /// UltraGrid.AfterRowsDeleted event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnScrollRegionAffectingEvent(Object sender, EventArgs e)
        {
            LaunchTimer();
        }

        /// <summary>
        /// Event handler for row scroll/resize events of a row scrolling region
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRowScrollRegionEvent(Object sender, RowScrollRegionEventArgs e)
        {
            // Reference comparison means scrolling in any other region of the same grid is
            // ignored.
            if (e.RowScrollRegion == region)
            {
                LaunchTimer();
            }
        }

        /// <summary>
        /// Event handler for the event delay.  Ensures a period of inactivity before further events are fired off.  The grid
        /// may be a bit "busy" these initial events, and we don't want to query it too early.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimer(Object sender, EventArgs e)
        {
            // Stopping first makes each restart yield a single tick.
            timer.Enabled = false;
            if (VisibleRowsChanged == null)
            {
                // no one listening for changes
                return;
            }

            List<UltraGridRow> added = new List<UltraGridRow>();
            List<UltraGridRow> deleted = new List<UltraGridRow>();

            Dictionary<Object, UltraGridRow> currentSnapshot = GetRowCache();

            // find out which rows were deleted or otherwise scrolled off.
            foreach (KeyValuePair<Object, UltraGridRow> entry in visibleRowCache)
            {
                // Example: cached keys {1, 2, 3} and current keys {2, 3, 4} put row 1 in deleted
                // and row 4 in added, while rows 2 and 3 are not reported.
                if (!currentSnapshot.ContainsKey(entry.Key))
                {
                    // The row object comes from the earlier snapshot, so it may be a row the grid
                    // has since removed.
                    deleted.Add(entry.Value);
                }
            }

            // and which rows were added.
            foreach (KeyValuePair<Object, UltraGridRow> entry in currentSnapshot)
            {
                if (!visibleRowCache.ContainsKey(entry.Key))
                {
                    added.Add(entry.Value);
                }
            }

            // reset the cache
            visibleRowCache = currentSnapshot;

            // alert consumers
            VisibleRowChangeEventArgs e1;
            if (VisibleRowsChanged != null)
            {
                // Both lists can be empty, for example after a sort that leaves the same keys on
                // screen, and the event is raised anyway.
                e1 = new VisibleRowChangeEventArgs(added, deleted);
                VisibleRowsChanged(this, e1);
            }

        }

        /// <summary>
        /// Returns a list identifying each visible row in of this grid.
        /// </summary>
        /// <returns>An array of UltraGridRows - e.row.Cells["key"]</returns>
        public IList<UltraGridRow> GetVisibleRows()
        {
            // A fresh list is returned, so callers can change it without touching the cache.
            return new List<UltraGridRow>(visibleRowCache.Values);
        }

        /// <summary>
        /// Returns a list of identifiers which identify each visible row in of this grid.
        /// </summary>
        /// <returns>An array of row identifier objects</returns>
        public IList<Object> GetVisibleRowKeys()
        {
            return new List<Object>(visibleRowCache.Keys);
        }

        /// <summary>
        /// Destructor to provide for disposal.   Calls Dispose(false) to signal this instance of JIT finalization
        /// </summary>
        ~VisibleGridRowsMonitor()
        {
            // False means only the flag is set, and the grid and timer are not touched from the
            // finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Disposes of event listeners for this instance and sets the Disposed flag.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Subclasses should override Dispose(bool) to clean up resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            Disposed = true;
            // Only an explicit Dispose detaches the handlers, which the grid would otherwise keep
            // holding and keep calling.
            if (disposing)
            {
                // Stop listening to the grid
                timer.Enabled = false;
                grid.AfterRowRegionScroll -= OnRowScrollRegionEvent;
                grid.AfterRowRegionSize -= OnRowScrollRegionEvent;
                grid.AfterRowsDeleted -= OnScrollRegionAffectingEvent;
                grid.AfterRowInsert -= OnScrollRegionAffectingEvent;
                grid.AfterSortChange -= OnScrollRegionAffectingEvent;

            }
        }
    }
}
