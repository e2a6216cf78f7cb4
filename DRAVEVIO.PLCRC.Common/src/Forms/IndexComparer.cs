using System.Collections.Generic;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Compares the displayIndices of two FilterColumninfos
    /// </summary>
    internal class IndexComparer : IComparer<IFilteredColumnInfo>
    {
        /// <summary>
        /// Defines and modifies the sort order performed by this Class
        /// </summary>
        internal enum SortDirection
        {
            /// <summary>
            /// x is expected to come before y. x is a lesser value than y.
            /// </summary>
            Ascending = 0,

            /// <summary>
            /// y is expected to come before x. y is a lesser value than x.
            /// </summary>
            Descending
        }

        #region Instance Fields

        /// <summary>
        /// The sort direction (ascending or descending)
        /// </summary>
        private readonly SortDirection _direction;

        #endregion

        /// <summary>
        /// Initializes a new instance of the IndexComparer class.
        /// </summary>
        /// <param name="direction">Sort direction (ascending or descending)</param>
        public IndexComparer(SortDirection direction)
        {
            _direction = direction;
        }

        #region IComparer<IFilteredColumnInfo> Members

        /// <summary>
        /// Compares X to Y FilterColumnInfos
        /// </summary>
        /// <param name="x">first FilterColumnInfo</param>
        /// <param name="y">second FilterColumnInfos</param>
        /// <returns>Comparison result. &lt;0 means x before y, 0 same position, &gt;0 x after y</returns>
        public int Compare(IFilteredColumnInfo x, IFilteredColumnInfo y)
        {
            switch (_direction)
            {
                case SortDirection.Ascending:
                    return CompareAscending(x, y);
                case SortDirection.Descending:
                    return CompareAscending(y, x);
            }

            return 0;
        }

        /// <summary>
        /// Compares x and y in ascending order
        /// </summary>
        /// <param name="x">x FilterColumnInfo</param>
        /// <param name="y">y FilterColumnInfo</param>
        /// <returns>ascending result</returns>
        private int CompareAscending(IFilteredColumnInfo x, IFilteredColumnInfo y)
        {
            if (x.DisplayIndex < y.DisplayIndex)
                return -1;
            if (x.DisplayIndex <= y.DisplayIndex)
                return 0;

            return 1;
        }

        #endregion
    }
}
