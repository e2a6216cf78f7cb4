/*
 * Stores data point values by appending them to an item source in arrival order. It answers time
 * queries with a binary search over item timestamps, which relies on the items being in ascending
 * timestamp order. The earliest and latest values are kept in fields updated on each save, and the
 * base class uses them to settle boundary cases before calling the searches here. A lookup first
 * finds the index of the exact or nearest timestamp. It then reads forward from there, either up
 * to a buffer size or in chunks until the range end is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using Evolve.Util.IO.LogRecorder;
using DRAVEVIO.CT.Storage.Trending.ItemSources;

namespace DRAVEVIO.CT.Storage.Trending.PersistanceStrategies.ItemsSourceStrategies
{
    public class GrowingItemSourceStrategy : ItemSourceStrategyBase
    {
        /// <summary>
        /// Number of items read per round trip when collecting a time range.
        /// </summary>
        internal const int ChunkSize = 100;

        /// <summary>
        /// Set only by saves made through this instance: the earliest by the first save, the latest
        /// replaced by every save.
        /// </summary>
        private IDataPointValueItem _earliestValue;
        private IDataPointValueItem _latestValue;

        public override IDataPointValueItem EarliestValue
        {
            get { return _earliestValue; }
        }

        public override IDataPointValueItem LatestValue
        {
            get { return _latestValue; }
        }

        public GrowingItemSourceStrategy(IItemsSource itemsSource)
            :base(itemsSource)
        {
        }

        protected override void SaveNonNullValue(IDataPointValueItem value)
        {
            // Routes a single value through the public SaveValues, so it gets the same null and
            // empty checks as a batch.
            SaveValues(new[] {value});
        }

        protected override void SaveSomeValues(ICollection<IDataPointValueItem> values)
        {
            // Appends the whole batch first. The fields then come from the batch's first and last
            // items, so the batch is expected in time order.
            ItemsSource.AppendItems(values);

            if (_earliestValue == null)
            {
                _earliestValue = values.First();
            }
            _latestValue = values.Last();
        }

        private int GetStartingIndex(DateTime timestamp)
        {
            int searchStartingIndex = BinSearch(timestamp);
            if (searchStartingIndex < 0)
            {
                // A negative result is the complement of the insertion point. Flipping it back
                // gives the first later item's index, and the nearer neighbour is chosen from
                // there.
                searchStartingIndex = GetClosestItemIndex(~searchStartingIndex, timestamp);
            }
            
            return searchStartingIndex;
        }

        protected override LogBuffer<IDataPointValueItem> GetValuesFromNonEmptySource(
            DateTime timestamp, int maxBufferSize)
        {
            int searchStartingIndex = GetStartingIndex(timestamp);

            // Clamps the read to what remains: with Count 10, start 7 and a buffer of 5, only 3
            // items are read.
            ICollection<IDataPointValueItem> closestMatches = ItemsSource.GetItems(searchStartingIndex, 
                Math.Min(maxBufferSize, ItemsSource.Count - searchStartingIndex));

            return CreateBuffer(closestMatches);
        }

        protected override LogBuffer<IDataPointValueItem> GetValuesFromNonEmptySource(IRange<DateTime> range)
        {
            // The start item is the one nearest range.Start and may lie before it, so the result
            // can begin with one item earlier than the range.
            int searchStartingIndex = GetStartingIndex(range.Start);
            
            var closestMatches = new List<IDataPointValueItem>();
            do
            {
                // With Count 250 and start 0, the chunks cover 0-99, 100-199 and 200-249, the last
                // one shortened by Math.Min.
                IEnumerable<IDataPointValueItem> chunk = ItemsSource.GetItems(searchStartingIndex,
                    Math.Min(ChunkSize, ItemsSource.Count - searchStartingIndex));

                // Only a chunk whose last item is past range.End needs trimming. TakeWhile stops
                // at the first item after End, relying on ascending order.
                if (chunk.Last().Timestamp > range.End)
                {
                    chunk = chunk.TakeWhile(item => item.Timestamp <= range.End);
                }

                closestMatches.AddRange(chunk);

                searchStartingIndex += ChunkSize;
            } 
            while (searchStartingIndex < ItemsSource.Count);

            return CreateBuffer(closestMatches);
        }

        private int GetClosestItemIndex(int closestLaterIndex,
            DateTime referenceTimestamp)
        {
            var closestEarlierIndex = closestLaterIndex - 1;

            // An insertion point of 0 means every item is later, so the first is nearest. One at
            // or past Count means every item is earlier, so the last is nearest.
            if (closestLaterIndex <= 0)
            {
                return 0;
            }

            if (closestLaterIndex >= ItemsSource.Count)
            {
                return closestEarlierIndex;
            }

            var diffEarlier = referenceTimestamp.Subtract(
                ItemsSource[closestEarlierIndex].Timestamp);

            var diffLater = ItemsSource[closestLaterIndex].Timestamp.Subtract(
                referenceTimestamp);

            // Ties go to the earlier item: with items at 10:00 and 10:10 and a reference of 10:05,
            // 10:00 is chosen.
            if (diffEarlier <= diffLater)
            {
                return closestEarlierIndex;
            }

            return closestLaterIndex;
        }

        private int BinSearch(DateTime searchedValue)
        {
            int lowerIndex = 0;
            int upperIndex = ValuesCount - 1;

            while (lowerIndex <= upperIndex)
            {
                int middleIndex = (lowerIndex + upperIndex) / 2;
                var middleValue = ItemsSource[middleIndex].Timestamp;
                if(searchedValue == middleValue)
                {
                    return middleIndex;
                }

                if(searchedValue > middleValue)
                {
                    lowerIndex = middleIndex + 1;
                }
                else
                {
                    upperIndex = middleIndex - 1;
                }
            }

            // With no exact match, returns the negative complement of the insertion point. For
            // timestamps 1, 3, 5 and a search for 4, lowerIndex ends at 2 and the result is ~2,
            // which is -3.
            return ~lowerIndex;
        }

        protected override IEnumerable<ICollection<IDataPointValueItem>> GetAllItemsSafely(
            int chunkSize)
        {
            throw new NotImplementedException();
        }
    }
}
