/*
 * Lists data points and groups as rows of an Infragistics UltraDataSource bound to an UltraGrid,
 * reads them back, refreshes displayed values and hides rows by display mode and filter. Each row
 * stores its kind in the ItemType cell and an id prefixed with "d" or "g". The row Tag holds
 * either a DataPoint wrapping the descriptor or the group object. Lookups, value display and
 * filtering all rely on these three things. Two pieces of static state, the access assessor set
 * through CurrentUser and the float format set by SetSingleDoubleResolution, apply to every later
 * DisplayValue call. A data point must be listed before DisplayValue(ds, …) can find and update
 * its row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Filters;
using RENLEZA.Framework.Plugins.ResourceAccessAssessors;
using RENLEZA.Win.UI.Common.Properties;
using RENLEZA.Win.UI.Common.Resx;
using Evolve.Security.Users;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Common.Controls
{
    public static class ItemGridUtil
    {
        public const String TypeColumn = "ItemType";

        public const String NameColumn = "Name";

        /// <summary>
        /// Values in this column carry a kind prefix, so a data point and a group with the same
        /// number stay distinct: data point 7 becomes "d7" and group 7 becomes "g7".
        /// </summary>
        public const String IdColumn = "ItemId";

        public const String DataTypeColumn = "DataType";

        public const String ValueColumn = "Value";

        public const String UnitColumn = "Unit";

        public const String MinColumn = "Min";

        public const String MaxColumn = "Max";

        /// <summary>
        /// This cell only receives text for read-only or hidden data points; it stays empty
        /// otherwise.
        /// </summary>
        private const String AccessColumn = "AccessRights";

        public const String SelectionColumn = "IsSelected";

        private const String DataPointIdPrefix = "d";

        private const String GroupIdPrefix = "g";

        /// <summary>
        /// Composite format passed to FormatValue for Single and Double values; it starts at six
        /// decimals and is replaced by SetSingleDoubleResolution.
        /// </summary>
        private static String _singleDoubleFormat = "{0:F6}";

        /// <summary>
        /// Null until CurrentUser is set; while it is null, DisplayValue writes every value.
        /// </summary>
        private static IResourceAccessAssessor<IDataPointDescriptor> _accessAssessor;

        [Obsolete("For a quick fix. Do not use!", false)]
        public static IUserManager CurrentUser
        {
            set
            {
                // Builds an assessor from the given user manager and the five role names; every
                // later DisplayValue call consults it before writing the Value cell.
                _accessAssessor = new AnyRoleContextualAccessAssessor<IDataPointDescriptor>(value, new[]
                    {
                        "Parameters: View Parameter Values Level 1", "Parameters: View Parameter Values Level 2",
                        "Parameters: View Parameter Values Level 3", "Parameters: View Parameter Values Level 4",
                        "Parameters: View Parameter Values Level 5"
                    });
            }
        }

        public static UltraDataRow ListDataPoint(UltraDataSource ds, IDataPoint dataPoint)
        {
            // The row is added first so that DisplayValue can write the current value into it and
            // store that value on the row's Tag.
            UltraDataRow row = ListDataPoint(ds, dataPoint.Descriptor);
            DisplayValue(row, dataPoint.Descriptor, dataPoint.CurrentValue);
            return row;
        }

        public static IEnumerable<UltraDataRow> ListDataPoints(IEnumerable<IDataPointDescriptor> descriptors, UltraDataSource ds)
        {
            // ToList forces every row to be added now; a lazy Select would add nothing until
            // enumerated and would add duplicates if enumerated twice.
            return descriptors.Select(descriptor => ListDataPoint(ds, descriptor)).ToList();
        }

        public static UltraDataRow ListDataPoint(UltraDataSource ds, IDataPointDescriptor descriptor)
        {
            UltraDataRow row = ds.Rows.Add(false);
            // DisplayValue and GetBoundDescriptor later cast this Tag to IDataPoint.
            row.Tag = new DataPoint(descriptor);
            row[TypeColumn] = ListItemType.DataPoint;
            row[IdColumn] = DataPointIdPrefix + descriptor.DataPointId;
            row[DataTypeColumn] = DataTypeImageProvider.GetImage(descriptor.DataType);
            row[NameColumn] = descriptor.Name;
            row[UnitColumn] = descriptor.Unit;

            // A NaN minimum or maximum leaves the cell empty instead of showing NaN.
            if (!Double.IsNaN(descriptor.MinValue))
            {
                row[MinColumn] = descriptor.MinValue;
            }
            if (!Double.IsNaN(descriptor.MaxValue))
            {
                row[MaxColumn] = descriptor.MaxValue;
            }

            if (descriptor.Access == DPAccess.ReadOnly || descriptor.Access == DPAccess.Hidden)
            {
                row[AccessColumn] = Resources.ReadOnly;
            }

            return row;
        }

        internal static UltraDataRow FindDataPointRow(UltraDataSource ds, Int32 dataPointId)
        {
            // The column index is resolved once, and then each row is compared by index in a
            // linear scan; returns the first row whose id equals "d" plus the id, or null.
            Int32 index = ds.Band.Columns[IdColumn].Index;
            return ds.Rows
                .Cast<UltraDataRow>()
                .FirstOrDefault(row => Object.Equals(DataPointIdPrefix + dataPointId, row[index]));
        }

        public static List<UltraDataRow> GetRows(UltraGrid grid, ItemListTarget target)
        {
            var result = new List<UltraDataRow>();
            // CurrentItem yields at most one entry, the selected grid row's list object; if that
            // object is not an UltraDataRow, the as-cast puts a null into the list.
            if (target == ItemListTarget.CurrentItem)
            {
                UltraGridRow selectedRow = grid.GetSelectedRow();
                if (selectedRow != null)
                {
                    result.Add(selectedRow.ListObject as UltraDataRow);
                }

                return result;
            }

            // The other targets walk every row of the data source, which must be an
            // UltraDataSource or the cast throws.
            var ds = (UltraDataSource)grid.DataSource;
            foreach (UltraDataRow row in ds.Rows)
            {
                ListItemType rowType = GetItemType(row);

                switch (target)
                {
                    case ItemListTarget.All:
                        result.Add(row);
                        break;

                    case ItemListTarget.DataPoints:
                        if (rowType == ListItemType.DataPoint)
                        {
                            result.Add(row);
                        }
                        break;

                    case ItemListTarget.Groups:
                        if (rowType == ListItemType.Group)
                        {
                            result.Add(row);
                        }
                        break;
                }
            }

            return result;
        }

        private static IDataPointDescriptor GetBoundDescriptor(UltraDataRow row)
        {
            // Only valid for data point rows, because group rows hold an IDataPointGroup in Tag;
            // the public overload checks the row kind before calling this.
            var dp = (IDataPoint) row.Tag;
            return dp.Descriptor;
        }

        public static IDataPointDescriptor GetBoundDescriptor(UltraGridRow row)
        {
            // Returns null for a null row, a group row or a row of undefined kind.
            if (row == null) return null;
            ListItemType rowType = GetItemType(row);
            if (rowType == ListItemType.DataPoint)
            {
                var dsRow = (UltraDataRow) row.ListObject;
                return GetBoundDescriptor(dsRow);
            }

            return null;
        }

        public static void DisplayValue(UltraDataSource ds, IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            UltraDataRow row = FindDataPointRow(ds, descriptor.DataPointId);
            // Does nothing when no row has been listed for this data point.
            if (row == null)
            {
                return;
            }

            DisplayValue(row, descriptor, valueItem);
        }

        public static void DisplayValue(UltraDataRow row, IDataPointDescriptor descriptor, IDataPointValueItem valueItem)
        {
            // If access is denied, the Value cell keeps its previous text, but the value is still
            // stored on the Tag below.
            if (_accessAssessor == null || _accessAssessor.CanAccess(descriptor))
            {
                switch (descriptor.DataType)
                {
                    case CTDataType.Single:
                    case CTDataType.Double:
                        // Floating types use the format currently set in _singleDoubleFormat;
                        // every other type uses the descriptor's default formatting.
                        row[ValueColumn] = descriptor.FormatValue(valueItem, TargetLocale.UI,
                                                                  _singleDoubleFormat);
                        break;

                    default:
                        row[ValueColumn] = descriptor.FormatValue(valueItem, TargetLocale.UI);
                        break;
                }
            }

            // The stored value is updated whether or not it was displayed, so the Tag always holds
            // the latest value.
            var dp = (IDataPoint) row.Tag;
            dp.SetValue(valueItem);
        }

        public static UltraGridRow ListGroup(UltraGrid grid, IDataPointGroup group, Image groupImage, Boolean fixedRow)
        {
            var ds = (UltraDataSource) grid.DataSource;
            UltraDataRow row = ds.Rows.Add();
            // Group rows keep the group itself in Tag, so GetBoundDescriptor must never be used on
            // them.
            row.Tag = group;
            row[TypeColumn] = ListItemType.Group;
            row[IdColumn] = GroupIdPrefix + group.GroupId;
            row[DataTypeColumn] = groupImage;
            row[NameColumn] = group.GroupName;
            // The grid row bound to the new data row is looked up by list index so that its Fixed
            // flag can be set.
            UltraGridRow uiRow = grid.Rows.GetRowWithListIndex(row.Index);
            uiRow.Fixed = fixedRow;
            return uiRow;
        }

        public static IEnumerable<UltraGridRow> ListGroups(
            UltraGrid grid, ICollection<IDataPointGroup> groups, Image empty, Image filled, Int32 fixedRowLimit)
        {
            var rows = new List<UltraGridRow>(groups.Count);
            // Either all rows are fixed or none are. With limit 3, two groups are fixed and five
            // are not. A negative limit fixes every group.
            Boolean isRowFixed = fixedRowLimit < 0 || !(groups.Count > fixedRowLimit);
            foreach (IDataPointGroup group in groups)
            {
                UltraGridRow row = ListGroup(grid, group, group.IsEmpty ? empty : filled, isRowFixed);
                rows.Add(row);
            }

            return rows;
        }

        public static void ValidateAgainstFilters(
            UltraGrid grid, ItemDisplayMode mode, ICTFilter<IDataPointDescriptor> filter)
        {
            // Only visits the grid's top-level Rows collection.
            foreach (UltraGridRow row in grid.Rows)
            {
                ValidateAgainstFilters(row, mode, filter);
            }
        }

        public static void ValidateAgainstFilters(
            IEnumerable<UltraGridRow> rows, ItemDisplayMode mode, ICTFilter<IDataPointDescriptor> filter)
        {
            foreach (UltraGridRow row in rows)
            {
                ValidateAgainstFilters(row, mode, filter);
            }
        }

        public static void ValidateAgainstFilters(
            UltraGrid grid, IEnumerable<UltraDataRow> rows, ItemDisplayMode mode, ICTFilter<IDataPointDescriptor> filter)
        {
            foreach (UltraDataRow row in rows)
            {
                ValidateAgainstFilters(grid, row, mode, filter);
            }
        }

        public static void ValidateAgainstFilters(
            UltraGrid grid, UltraDataRow row, ItemDisplayMode mode, ICTFilter<IDataPointDescriptor> filter)
        {
            // Maps the data row to its bound grid row before applying the rules.
            UltraGridRow uiRow = GridUtil.FindBoundRow(grid, row);
            ValidateAgainstFilters(uiRow, mode, filter);
        }

        /// <summary>
        /// Groups are hidden only in DataPoints mode. Data points are hidden in Groups mode and
        /// otherwise shown unless the filter rejects them. Rows of undefined kind are left as they
        /// are.
        /// </summary>
        private static void ValidateAgainstFilters(UltraGridRow row, ItemDisplayMode mode, ICTFilter<IDataPointDescriptor> filter)
        {
            ListItemType rowType = GetItemType(row);
            if (rowType == ListItemType.Group)
            {
                row.Hidden = (mode == ItemDisplayMode.DataPoints);
            }

            if (rowType != ListItemType.DataPoint) return;

            row.Hidden = (mode == ItemDisplayMode.Groups);
            if (filter != null)
            {
                IDataPointDescriptor descriptor = GetBoundDescriptor(row);
                if (descriptor != null && !row.Hidden)
                {
                    // The filter runs on a one-element sequence, and an empty result hides the
                    // row.
                    row.Hidden = filter.Filter(new[] { descriptor }).Count() == 0;
                }
            }
        }

        private static ListItemType GetItemType(UltraDataRow row)
        {
            return (ListItemType) row[TypeColumn];
        }

        /// <summary>
        /// Returns Undefined for a null row or an empty type cell; otherwise it unboxes the stored
        /// enum.
        /// </summary>
        public static ListItemType GetItemType(UltraGridRow row)
        {
            if (row == null) return ListItemType.Undefined;
            UltraGridCell cell = row.Cells[TypeColumn];
            if (cell.Value != null)
            {
                return (ListItemType) cell.Value;
            }

            return ListItemType.Undefined;
        }

        #region Utility

        /// <summary>
        /// For example, 3 gives "{0:F3}". This only affects later DisplayValue calls; rows already
        /// shown keep their text.
        /// </summary>
        public static void SetSingleDoubleResolution(Int32 numPlaces)
        {
            _singleDoubleFormat = "{0:F" + numPlaces + "}";
        }

        #endregion
    }
}
