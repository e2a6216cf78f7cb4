/*
 * Uses the same forwarding scheme as the text-box filtered column, but installs a
 * NumericFilteredColumnHeader as the header cell, which also takes the DecimalPlaces setting.
 * FilterChanged subscriptions attach to the header's own event, and Focused, FilterHeight,
 * Filtered and Filter all read or write the header.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class FilteredNumericBoxDataGridViewColumn : DataGridViewTextBoxColumn, IFilteredColumnInfo
    {
        private readonly NumericFilteredColumnHeader _filteredHeader;
        public FilteredNumericBoxDataGridViewColumn()
        {
            _filteredHeader = new NumericFilteredColumnHeader();
            HeaderCell = _filteredHeader;
        }

        public event EventHandler<FilterEventArgs> FilterChanged
        {
            add { _filteredHeader.FilterChanged += value; }
            remove { _filteredHeader.FilterChanged -= value; }
        }

        public void Refresh()
        {
            _filteredHeader.Refresh();
        }

        /// <summary>
        /// DefaultValue(4) only guides the designer when serializing and resetting; the starting
        /// value itself is whatever the header holds after construction.
        /// </summary>
        [DefaultValue(4)]
        public int DecimalPlaces
        {
            set { _filteredHeader.DecimalPlaces = value; }
            get
            {
                return _filteredHeader.DecimalPlaces;
            }
        }

        public bool Focused { get { return _filteredHeader.Focused; } }
        public void FocusFilter()
        {
            _filteredHeader.FocusFilter();
        }

        public int FilterHeight { get { return _filteredHeader.FilterHeight; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Filtered
        {
            get { return _filteredHeader.Filtered; }
            set { _filteredHeader.Filtered = value; }
        }
        
        public FilterInfo Filter
        {
            set { _filteredHeader.Filter = value; }
            get { return _filteredHeader.Filter; }
        }

        /// <summary>
        /// Interface view of DisplayIndex, used by the grid to order the filters for Tab and
        /// Shift+Tab.
        /// </summary>
        int IFilteredColumnInfo.DisplayIndex
        {
            get { return DisplayIndex; }
        }

    }
}
