/*
 * Wraps another item source and checks indices, counts and null collections before passing each
 * call through, so the inner source only sees in-range requests. Count is read from the inner
 * source on every check, so the limits follow that source as it grows.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Storage.Trending.ItemSources
{
    public class StrictItemsSource : IItemsSource
    {
        private readonly IItemsSource _itemsSource;

        public IDataPointValueItem this[int atIndex]
        {
            get
            {
                ValidateIndex(atIndex);
                return _itemsSource[atIndex];
            }

            set
            {
                ValidateIndex(atIndex);
                _itemsSource[atIndex] = value;
            }
        }

        public int Count
        {
            get { return _itemsSource.Count; }
        }

        public StrictItemsSource(IItemsSource itemsSource)
        {
            if (itemsSource == null) { throw new ArgumentNullException("itemsSource"); }
            _itemsSource = itemsSource;
        }

        private void ValidateIndex(int atIndex)
        {
            // Valid indices run from 0 to Count - 1. With Count 5, index 5 or -1 throws, and on an
            // empty source every index throws.
            if (atIndex >= Count || atIndex < 0)
            {
                throw new ArgumentOutOfRangeException(
                    "atIndex",
                    string.Format("Index must be in range [0, Count -1). Index: {0}, Count: {1}", atIndex, Count));
            }
        }


        public void AppendItems(ICollection<IDataPointValueItem> items)
        {
            if (items == null) { throw new ArgumentNullException("items"); }

            // Append has no index check because it only extends the source.
            _itemsSource.AppendItems(items);
        }

        public void OverwriteItems(int atIndex, ICollection<IDataPointValueItem> items)
        {
            if (items == null) { throw new ArgumentNullException("items"); }

            ValidateIndex(atIndex);
            // Overwrite may not grow the source. At index 3 with Count 5, two items fit, but three
            // need 6 > 5 and throw.
            if (atIndex + items.Count > Count)
            {
                throw new ArgumentException("Provided items do not fit into source", "items");
            }

            _itemsSource.OverwriteItems(atIndex, items);
        }

        public ICollection<IDataPointValueItem> GetItems(int atIndex, int count)
        {
            ValidateIndex(atIndex);
            // Reading 3 items from index 3 with Count 5 would need 6 items, so it throws.
            if (atIndex + count > Count)
            {
                throw new ArgumentOutOfRangeException("count", "Not enough items available");
            }

            return _itemsSource.GetItems(atIndex, count);
        }
    }
}
