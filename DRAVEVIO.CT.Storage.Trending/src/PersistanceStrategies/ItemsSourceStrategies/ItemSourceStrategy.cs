/*
 * Abstract root for persistence strategies built on an item source. It rejects a null source and
 * keeps it for subclasses, leaving every saving and querying member of IPersistanceStrategy to
 * them.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using Evolve.Util.IO.LogRecorder;
using DRAVEVIO.CT.Storage.Trending.ItemSources;

namespace DRAVEVIO.CT.Storage.Trending.PersistanceStrategies.ItemsSourceStrategies
{
    public abstract class ItemSourceStrategy : IPersistanceStrategy
    {
        private readonly IItemsSource _itemsSource;

        public abstract int ValuesCount { get; }

        public abstract IDataPointValueItem EarliestValue { get; }

        public abstract IDataPointValueItem LatestValue { get; }

        public abstract void SaveValue(IDataPointValueItem value);

        public abstract void SaveValues(ICollection<IDataPointValueItem> values);

        public abstract LogBuffer<IDataPointValueItem> GetValues(DateTime timestamp, int maxBufferSize);

        public abstract LogBuffer<IDataPointValueItem> GetValues(IRange<DateTime> range);

        public abstract IDataPointValueItem GetClosestMatch(DateTime timestamp);

        public abstract IEnumerable<ICollection<IDataPointValueItem>> GetAllItems(int chunkSize);

        /// <summary>
        /// The only state held here; subclasses read and write items through it.
        /// </summary>
        protected IItemsSource ItemsSource
        {
            get { return _itemsSource; }
        }

        /// <summary>
        /// Fails at construction on a null source, so subclasses can use ItemsSource without
        /// checking it.
        /// </summary>
        protected ItemSourceStrategy(IItemsSource itemsSource)
        {
            if (itemsSource == null)
            {
                throw new ArgumentNullException("itemsSource");
            }
            _itemsSource = itemsSource;
        }
    }
}
