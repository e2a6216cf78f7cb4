/*
 * Shows data point groups and data points as rows in an Infragistics grid and its UltraDataSource,
 * and keeps a check flag for each row in the "IsSelected" column. Listing methods add rows through
 * ItemGridUtil. They then pass the new rows, with the current display mode and filter, to
 * ItemGridUtil.ValidateAgainstFilters. Changing the mode or the filter runs that check over the
 * whole grid instead. Checking methods find rows by data point id or by target, and write the flag
 * through one private helper. The grid must already be bound to its data source at construction,
 * because both are captured then and never replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;

using RENLEZA.Core.Platform;
using RENLEZA.Framework.Plugins.Filters;

namespace RENLEZA.Win.UI.Common.Controls
{
	public class ItemListStore
	{
        #region - Private Members -
        private ItemDisplayMode _displayMode;
        private readonly UltraGrid _itemGrid;
        private readonly UltraDataSource _itemData;
	    /// <summary>
	    /// Null until Filter is assigned; it is passed unchanged to each later validation call.
	    /// </summary>
	    private ICTFilter<IDataPointDescriptor> _filter;
        #endregion

        #region - Properties -
        /// <summary>
        /// The three folder images can only be read inside this class, where the listing methods
        /// use them. They start as null.
        /// </summary>
        public Image EmptyFolderImage
        {
            private get;
            set;
        }

        public Image FilledFolderImage
        {
            private get;
            set;
        }

        public Image ParentFolderImage
        {
            private get;
            set;
        }

        public ItemDisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                // Assigning the mode it already has returns here, so the grid is not validated
                // again for no change.
                if (_displayMode == value)
                    return;

                _displayMode = value;

                ItemGridUtil.ValidateAgainstFilters(_itemGrid, value, _filter);
            }
        }

        public IDataPointDescriptor SelectedDataPoint
        {
            get
            {
                UltraGridRow row = GridUtil.GetSelectedRow( _itemGrid );
                return ItemGridUtil.GetBoundDescriptor(row);
            }
        }

        /// <summary>
        /// Returns -1 when no row is active. The setter selects the row at that index in the grid's
        /// Rows collection and also activates it.
        /// </summary>
        public int ActiveItemIndex
        {
            get
            {
                if (_itemGrid.ActiveRow != null)
                    return _itemGrid.ActiveRow.Index;
                return -1;
            }
            set
            {
                UltraGridRow row = _itemGrid.Rows[value];
                row.Selected = true;
                row.Activate();
            }
        }

        /// <summary>
        /// Set to -1 by the constructor and passed only to ItemGridUtil.ListGroups.
        /// </summary>
        public int FixedRowsLimit
        {
            get;
            set;
        }

        public ICTFilter<IDataPointDescriptor> Filter
        {
            // This property is set-only. Assigning it validates the whole grid right away against
            // the current display mode, not only rows listed later.
            set
            {
                _filter = value;
                ItemGridUtil.ValidateAgainstFilters( _itemGrid, _displayMode, value );
            }
        }
        #endregion

        #region - Construction -
        public ItemListStore(UltraGrid itemGrid)
        {
            FixedRowsLimit = -1;
            ParentFolderImage = null;
            FilledFolderImage = null;
            EmptyFolderImage = null;

            _itemGrid = itemGrid;
            // The grid must be bound to an UltraDataSource; a data source of any other type makes
            // this cast throw.
            _itemData = (UltraDataSource)_itemGrid.DataSource;
        }
        #endregion

	    #region - Checking (Public Methods) -
        /// <summary>
        /// Each row the target yields is toggled on its own. A mix of checked and unchecked rows is
        /// therefore swapped, not made uniform.
        /// </summary>
        public void InvertCheckedState(ItemListTarget target)
        {
            IList<UltraDataRow> rows = ItemGridUtil.GetRows(_itemGrid, target);

            foreach (UltraDataRow row in rows)
            {
                bool isSelected = (bool)row["IsSelected"];
                SetCheckedState(row, !isSelected);
            }
        }

        /// <summary>
        /// throwError chooses between quietly ignoring an unknown id and throwing
        /// InvalidDataPointException with the UnknownDataPointRequested message.
        /// </summary>
        public void InvertCheckedState(IDataPointDescriptor descriptor, bool throwError)
        {
            var row = ItemGridUtil.FindDataPointRow(_itemData, descriptor.DataPointId);
            if (row == null)
            {
                if (!throwError)
                {
                    return;
                }

                string message = string.Format(Resx.Strings.UnknownDataPointRequested, descriptor.DataPointId);
                throw new InvalidDataPointException(descriptor.DataPointId, message);
            }

            bool isSelected = (bool) row["IsSelected"];
            SetCheckedState(row, !isSelected);
        }

        /// <summary>
        /// Checks up to maxItems unchecked data point rows, starting at the active row and wrapping
        /// around. Example: rows A,B,C,D with A and C checked, B active, maxItems 2. Pass one
        /// checks B and moves to C. Pass two skips C and checks D, so B and D end up checked.
        /// </summary>
        public void CheckDataPointsFromSelection(int maxItems)
        {
            List<UltraDataRow> rows = ItemGridUtil.GetRows(_itemGrid, ItemListTarget.DataPoints);
            if (rows.Count == 0)
            {
                return;
            }

            int activeRowIndex = 0;
            UltraGridRow activeRow = _itemGrid.ActiveRow;


            // Find which row data source we're on
            ListItemType type = ItemGridUtil.GetItemType(activeRow);
            // Only an active data point row sets the start. With a group or parent link active,
            // the scan starts at the first data point row.
            if (type == ListItemType.DataPoint)
            {
                var dataRow = (UltraDataRow)activeRow.ListObject;
                activeRowIndex = rows.IndexOf(dataRow);
            }

            for (int i = 0; i < Math.Min(maxItems, rows.Count); i++ )
            {
                UltraDataRow row = null;

                // Find the first unchecked item
                for (int k = 0; k < rows.Count; k++)
                {
                    row = rows[activeRowIndex];
                    var isChecked = (bool) row["IsSelected"];
                    if (isChecked == false)
                        break;

                    // The inner scan looks at most rows.Count rows. If all of them are checked, it
                    // stops on the row before its start and checks that row again, so nothing
                    // changes.
                    activeRowIndex = ( activeRowIndex + 1 ) % rows.Count;
                }

                // Mark it and move to next
                SetCheckedState( row, true );
                // Moving past the row just checked makes the next pass start after it.
                activeRowIndex = ( activeRowIndex + 1 ) % rows.Count;
            }
        }

        public void SetCheckedState(IDataPointDescriptor descriptor, bool selected, bool throwError)
        {
            var row = ItemGridUtil.FindDataPointRow(_itemData, descriptor.DataPointId);
            if (row == null)
            {
                if (!throwError)
                {
                    return;
                }

                // This call always throws, so SetCheckedState below is never reached with a null
                // row.
                ThrowInvalidDataPointException(descriptor.DataPointId);
            }

            SetCheckedState(row, selected);
        }

        /// <summary>
        /// The only place the check flag is written. Every public checking method ends here.
        /// </summary>
        private static void SetCheckedState(UltraDataRow row, bool selected)
        {
            row.SetCellValue("IsSelected", selected, true);
        }
        #endregion

        #region - DataPoint Values -
        public IDataPointValueItem GetDisplayedValue(int dataPointId)
        {
            var row = ItemGridUtil.FindDataPointRow(_itemData, dataPointId);
            if (row == null)
            {
                ThrowInvalidDataPointException(dataPointId);
            }

            // Returns the CurrentValue of the IDataPoint held in the row's Tag, not a value read
            // from a cell.
            var point = (IDataPoint)row.Tag;
            return point.CurrentValue;
        }

        public void SetDataPointValue(IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            ItemGridUtil.DisplayValue(_itemData, descriptor, valueItem);
        }
        #endregion

        #region - Public Listing Methods -
        public void ListDataPoint(IDataPoint dataPoint, bool clear)
        {
            // When clear is false, the new row is added after the rows already listed. Only that
            // row is validated.
            if (clear)
                Clear();

            UltraDataRow row = ItemGridUtil.ListDataPoint(_itemData, dataPoint);

            ItemGridUtil.ValidateAgainstFilters( _itemGrid, row, _displayMode, _filter );
        }

        public void ListDataPoint(IDataPointDescriptor descriptor, bool clear)
        {
            if (clear)
                Clear();

            UltraDataRow row = ItemGridUtil.ListDataPoint(_itemData, descriptor);

            ItemGridUtil.ValidateAgainstFilters(_itemGrid, row, _displayMode, _filter);
        }
        
        public void ListDataPoints(ICollection<IDataPointDescriptor> descriptors, bool clear)
        {
            if (clear)
                Clear();

            // Only the rows added by this call are validated. Rows listed earlier keep their
            // earlier result.
            IEnumerable<UltraDataRow> rows = ItemGridUtil.ListDataPoints(descriptors, _itemData);
            
            ItemGridUtil.ValidateAgainstFilters( _itemGrid, rows, _displayMode, _filter );
        }

        public void ListGroupContents(IDataPointGroup group, bool showParentLink)
        {
            // Unlike the other listing methods, this one always clears first. It then adds rows in
            // order: the optional parent link, the child groups, then the data points.
            Clear();

            if (showParentLink && group.ParentGroup != null)
            {
                // The parent link is listed as an ordinary group row, then greyed out and given
                // the ParentLink type through its ItemType cell.
                UltraGridRow row = ItemGridUtil.ListGroup(_itemGrid, group.ParentGroup, ParentFolderImage, true);
                row.Appearance.ForeColor = Color.Gainsboro;
                row.Cells[ "ItemType" ].Value = ListItemType.ParentLink;
            }

            // Always list child groups
            ListGroups(group.ChildGroups, false);

            ListDataPoints(group.DataPointDescriptors, false);
        }
        
        private void ListGroups(ICollection<IDataPointGroup> groups, bool clear)
        {
            if (clear)
                Clear();

            IEnumerable<UltraGridRow> rows = ItemGridUtil.ListGroups(_itemGrid, groups, EmptyFolderImage, FilledFolderImage, FixedRowsLimit);

            // These are grid rows rather than data rows, so the overload without the grid is used.
            ItemGridUtil.ValidateAgainstFilters(rows, _displayMode, _filter);
        }
        #endregion

        #region - Helper Methods -
        private static void ThrowInvalidDataPointException(int dataPointId)
        {
            string message;
            message = string.Format(Resx.Strings.UnknownDataPointRequested, dataPointId);
            throw new InvalidDataPointException(dataPointId, message);
        }

        public void Clear()
        {
            // Removes the data source rows first, then calls the grid's UpdateData.
            _itemData.Rows.Clear();
            _itemGrid.UpdateData();
        }
        #endregion
	}
}
