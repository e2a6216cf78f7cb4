/*
 * Gives indexed access to stored value items, with appending, overwriting from a position and
 * reading a run of items by start index and count.
 */
using System.Collections.Generic;

using RENLEZA.Core.Platform;

namespace DRAVEVIO.CT.Storage.Trending.ItemSources
{
    public interface IItemsSource
    {
        IDataPointValueItem this[int atIndex] { get; set; }

        int Count { get; }

        void AppendItems(ICollection<IDataPointValueItem> items);

        void OverwriteItems(int atIndex, ICollection<IDataPointValueItem> items);

        ICollection<IDataPointValueItem> GetItems(int atIndex, int count);
    }
}
