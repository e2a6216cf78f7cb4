/*
 * Builds Infragistics UltraListView items for data points and groups. Each item carries its source
 * descriptor or group in Decoration, so callers can map a selected item back to its object. The
 * list methods create all items first, add them in one AddRange and then, if a group index is
 * given, move every new item into that list view group. SetGroupImages recomputes the icons of
 * existing group items from each group's IsEmpty state.
 */
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Properties;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.Common.Util;
using Infragistics.Win.UltraWinListView;
using System.Drawing;
using System.ComponentModel;
using RENLEZA.Framework.Plugins.Filters;
using RENLEZA.Framework.Plugins.ResourceAccessAssessors;
using RENLEZA.Core.Util;
using Evolve.Security.Users;

namespace RENLEZA.Win.UI.Common.Controls
{
    public static class ItemListUtil
    {
        /// <summary>
        /// Keys of the sub-item columns; CreateListViewItem looks up cell positions by these keys,
        /// so the list view must define the columns it uses.
        /// </summary>
        public const string Col_Value = "Value";
        public const string Col_Name = "Name";
        public const string Col_Unit = "Unit";
        public const string Col_MinValue = "Min";
        public const string Col_MaxValue = "Max";
        public const string Col_AccessFlag = "Access"; 

        #region Group List

        /// <summary>
        /// A null groupIndex leaves the items ungrouped. Otherwise groupIndex must be a valid index
        /// into listView.Groups.
        /// </summary>
        public static IList<DecoratedListViewItem<IDataPointGroup>> ListGroups(
            ICollection<IDataPointGroup> groups, UltraListView listView, int? groupIndex, Image empty, Image filled)
        {
            var rows = new List<DecoratedListViewItem<IDataPointGroup>>(groups.Count);
            foreach (IDataPointGroup group in groups)
            {
                // Groups whose IsEmpty is true get the empty image, and all others get the filled
                // one.
                DecoratedListViewItem<IDataPointGroup> row = CreateGroupItem(group, group.IsEmpty ? empty : filled);
                rows.Add(row);
            }

            listView.Items.AddRange(rows.ToArray());

            if (groupIndex != null)
            {
                int index = groupIndex.Value;
                foreach (UltraListViewItem item in rows)
                {
                    item.Group = listView.Groups[index];
                }
            }
            return rows;
        }

        public static IList<DecoratedListViewItem<IDataPointDescriptor>> ListDataPoints(
            ICollection<IDataPointDescriptor> descriptors, UltraListView listView, int? groupIndex)
        {
            var rows = new List<DecoratedListViewItem<IDataPointDescriptor>>(descriptors.Count);
            foreach (IDataPointDescriptor d in descriptors)
            {
                DecoratedListViewItem<IDataPointDescriptor> item = CreateListViewItem(
                                                                        d, listView);
                rows.Add(item);
            }
            // The typed list is converted to the base item type that AddRange accepts.
            listView.Items.AddRange(rows.ToArray<UltraListViewItem>());

            if (groupIndex != null)
            {
                int index = groupIndex.Value;
                foreach (UltraListViewItem item in rows)
                {
                    item.Group = listView.Groups[index];
                }
            }
            return rows;
        }

        #endregion Group List

        public static DecoratedListViewItem<IDataPointGroup> CreateGroupItem(IDataPointGroup group, Image groupImage)
        {
            // The group id is converted to a string for the constructor, and the group's name goes
            // into Value.
            var item = new DecoratedListViewItem<IDataPointGroup>("" + group.GroupId);
            item.Decoration = group;
            item.Value = group.GroupName;
            item.Appearance.Image = groupImage;
            return item;
        }

        public static DecoratedListViewItem<IDataPointDescriptor> CreateListViewItem(
            IDataPointDescriptor descriptor, UltraListView listView)
        {
            // One sub-item is created per sub-item column, so array positions match column
            // positions; values are then placed by column key.
            var sub = new UltraListViewSubItem[listView.SubItemColumns.Count];
            for (int i = 0; i < sub.Length; i++)
            {
                sub[i] = new UltraListViewSubItem();
            }
            int index = listView.SubItemColumns.IndexOf(Col_Unit);
            sub[index].Value = descriptor.Unit;

            index = listView.SubItemColumns.IndexOf(Col_MinValue);
            // Minimum and maximum are written as raw doubles, with no NaN check, unlike the grid
            // version.
            sub[index].Value = descriptor.MinValue;

            index = listView.SubItemColumns.IndexOf(Col_MaxValue);
            sub[index].Value = descriptor.MaxValue;

            // The access column is filled only for read-only or hidden data points.
            if (descriptor.Access == DPAccess.ReadOnly || descriptor.Access == DPAccess.Hidden)
            {
                index = listView.SubItemColumns.IndexOf(Col_AccessFlag);
                sub[index].Value = Resources.ReadOnly;
            }

            var row = new DecoratedListViewItem<IDataPointDescriptor>(descriptor.Name, sub);
            row.Appearance.Image = DataTypeImageProvider.GetImage(descriptor.DataType);
            row.Decoration = descriptor;
            // The key is the bare data point id, without the "d" prefix that the grid uses.
            row.Key = "" + descriptor.DataPointId;
            return row;
        }

        /// <summary>
        /// Existing group items can be re-iconed here after their groups' IsEmpty state changes,
        /// without rebuilding the list.
        /// </summary>
        public static void SetGroupImages(IEnumerable<DecoratedListViewItem<IDataPointGroup>> items, 
                                          Image empty, Image filled)
        {
            foreach (DecoratedListViewItem<IDataPointGroup> item in items)
            {
                IDataPointGroup group = item.Decoration;
                item.Appearance.Image = group.IsEmpty ? empty : filled;
            }
        }
    }
}
