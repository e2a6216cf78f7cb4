using System;
using System.Linq;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Use IFilteredColumnInfo to retrieve information about the filtered column.
    /// To use IFilteredColumnInfo you need to call the helper method GetFilteredColumnInfo
    /// that provides you with an instance of IFilteredColumnInfo
    /// </summary>
    public interface IFilteredColumnInfo
    {
        /// <summary>
        /// FilterChanged event is raised when filter value changed
        /// </summary>
        event EventHandler<FilterEventArgs> FilterChanged;

        /// <summary>
        /// Force the filter internal value refresh
        /// </summary>
        void Refresh();

        /// <summary>
        /// Use Focused property to check whether filter control is focused or not
        /// </summary>
        bool Focused { get; }

        /// <summary>
        /// Use DisplayIndex property to retrieve filter position (from 0..n)
        /// </summary>
        int DisplayIndex { get; }
        
        /// <summary>
        /// FocusFilter() is used to focus filter control
        /// </summary>       
        void FocusFilter();

        bool Filtered { get; set; }
        int FilterHeight { get; }
        FilterInfo Filter { get; set; }
    }

}
