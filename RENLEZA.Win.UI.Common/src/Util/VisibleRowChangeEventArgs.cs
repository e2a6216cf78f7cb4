/*
 * Event data for a change in which grid rows are visible: the rows that became visible and the
 * rows that stopped being visible. Both lists are kept exactly as passed and may be null.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Common.Util
{
    public class VisibleRowChangeEventArgs : EventArgs
    {
        private readonly IList<UltraGridRow> addedRows;
        private readonly IList<UltraGridRow> removedRows;

        public IList<UltraGridRow> AddedRows
        {
            get { return this.addedRows; }
        }

        public IList<UltraGridRow> RemovedRows
        {
            get { return this.removedRows; }
        }

        public VisibleRowChangeEventArgs(IList<UltraGridRow> addedRows, IList<UltraGridRow> removedRows)
        {
            this.addedRows = addedRows;
            this.removedRows = removedRows;
        }
    }
}
