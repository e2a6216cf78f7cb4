/*
 * Orders RelatedItems collections for sorting. Shorter signal lists come first. Lists of equal
 * length are compared pair by pair by name and then by item type, and the first differing pair
 * decides.
 */
using System.Collections.Generic;

namespace RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns
{
    internal class ReletedItemsComparator : IComparer<ColumnValues.RelatedItems>
    {
        #region IComparer<ColumnValues.RelatedItems> Members

        public int Compare(ColumnValues.RelatedItems x, ColumnValues.RelatedItems y)
        {
            // Length alone decides here, so a 2-signal list precedes any 3-signal list whatever
            // the contents.
            if (x.Signals.Count < y.Signals.Count)
            {
                return -1;
            }
            if (x.Signals.Count > y.Signals.Count)
            {
                return 1;
            }
            // Counts are equal at this point, so indexing y with i stays in range.
            for (var i = 0; i < x.Signals.Count; i++)
            {
                var res = CompareRelatedItem(x.Signals[i], y.Signals[i]);
                if (res != 0)
                {
                    return res;
                }
            }
            return 0;
        }

        private int CompareRelatedItem(ColumnValues.RelatedItem x, ColumnValues.RelatedItem y)
        {
            if (x.Name != y.Name)
            {
                // Ordinal comparison gives a culture-independent order.
                return string.CompareOrdinal(x.Name, y.Name);
            }
            if (x.ItemType != y.ItemType)
            {
                // Uses the item type's default comparer.
                return CompareValues(x.ItemType, y.ItemType);
            }
            return 0;
        }

        private static int CompareValues<T>(T a, T b)
        {
            return Comparer<T>.Default.Compare(a, b);
        }
        #endregion

    }
}
