/*
 * A checkbox grid column whose header cell carries a filter editor. The column creates a
 * CheckFilteredColumnHeader, installs it as its header cell, and passes each filter member
 * straight through to it: the event, focus, refresh, Filtered, height and FilterInfo.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    public class FilteredDataGridCheckBoxColumn : DataGridViewCheckBoxColumn, IFilteredColumnInfo
    {
		#region Fields

		private readonly CheckFilteredColumnHeader _filteredHeader ;

		#endregion

		#region Constructors

		public FilteredDataGridCheckBoxColumn()
        {
            _filteredHeader = new CheckFilteredColumnHeader();
            // Each column instance gets its own header object, so filters of separate columns
            // don't share state.
            HeaderCell = _filteredHeader;
        }

		#endregion

		#region Methods

    	public event System.EventHandler<FilterEventArgs> FilterChanged
    	{
    		add { _filteredHeader.FilterChanged += value; }
    		remove { _filteredHeader.FilterChanged -= value; }
    	}

		public void Refresh()
        {
            _filteredHeader.Refresh();
        }

		#endregion

		#region Properties

    	public bool Focused
        {
            get { return _filteredHeader.Focused; }
        }

		public void FocusFilter()
        {
            _filteredHeader.FocusFilter();
        }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Filtered
        {
            get { return _filteredHeader.Filtered; }
            set { _filteredHeader.Filtered = value; }
        }

		public int FilterHeight
		{
			get { return _filteredHeader.FilterHeight; }
		}

		public FilterInfo Filter
		{
			get { return _filteredHeader.Filter; }
			set { _filteredHeader.Filter = value; }
		}

		/// <summary>
		/// The explicit implementation exposes the grid's own DisplayIndex through the interface.
		/// </summary>
		int IFilteredColumnInfo.DisplayIndex
    	{
    		get { return DisplayIndex; }
    	}

		#endregion
    }
}
