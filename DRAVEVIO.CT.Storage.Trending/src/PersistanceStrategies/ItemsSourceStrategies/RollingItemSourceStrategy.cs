/*
 * Keeps at most a fixed number of time-ordered items in an IItemsSource used as a circular buffer,
 * where new saves overwrite the oldest slots once it is full. Two physical slot indices, earliest
 * and latest, are the shared state: SaveSomeValues advances them with modulo arithmetic, and every
 * read maps positions through them. Lookups by time go through BinSearch, which treats the slots
 * from the earliest index onward as one sorted run, and GetStartingIndex and GetEndingIndex turn
 * its result into physical slots. GetItems reads from a start slot to an end slot, splitting a
 * wrapped span into a read up to the physical end and a read from slot 0, and GetItemsInChunks
 * repeats that in pieces of a given size.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DRAVEVIO.CT.Storage.Trending.ItemSources;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

using Evolve.Util.IO.LogRecorder;

namespace DRAVEVIO.CT.Storage.Trending.PersistanceStrategies.ItemsSourceStrategies
{
    public class RollingItemSourceStrategy : ItemSourceStrategyBase
    {
        /// <summary>
        /// Chunk size used when collecting a time range, so each read from the items source covers
        /// at most 500 items.
        /// </summary>
        internal const int ChunkSize = 500;

        /// <summary>
        /// Capacity of the circular buffer; AddModulo keeps the computed slot indices below this
        /// value.
        /// </summary>
        private readonly int _maxItemSourceSize;
        private IDataPointValueItem _earliestValue;
        private IDataPointValueItem _latestValue;

        /// <summary>
        /// Physical slot of the oldest item; it moves forward when a save on a full buffer
        /// overwrites the slots at and after it.
        /// </summary>
        private int _earliestItemIndex;

        public override IDataPointValueItem EarliestValue
        {
            get { return _earliestValue; }
        }

        public override IDataPointValueItem LatestValue
        {
            get { return _latestValue; }
        }

        /// <summary>
        /// Setting the index also reloads the earliest value from that slot, so the slot must
        /// already hold its item; this is why the setter is used only after the overwrite that
        /// fills it.
        /// </summary>
        private int EarliestItemIndex
        {
            get { return _earliestItemIndex; }
            set
            {
                _earliestItemIndex = value;
                _earliestValue = ItemsSource[_earliestItemIndex];
            }
        }

        /// <summary>
        /// Physical slot of the newest item; -1 means nothing is stored yet, so the first save
        /// starts at AddModulo(-1, 1) = 0.
        /// </summary>
        private int _latestItemIndex = -1;

        public RollingItemSourceStrategy(IItemsSource itemsSource, int maxItemSourceSize)
            : base(itemsSource)
        {
            if (maxItemSourceSize <= 0)
            {
                throw new ArgumentOutOfRangeException("maxItemSourceSize", "Maximum items source size must be greater than zero");
            }

            _maxItemSourceSize = maxItemSourceSize;
        }

        protected override void SaveNonNullValue(IDataPointValueItem value)
        {
            // Single values take the same path as batches, as a one-item array.
            SaveSomeValues(new[] { value });
        }

        protected override void SaveSomeValues(ICollection<IDataPointValueItem> values)
        {
            // Only the newest capacity-many items can remain, so older ones in the batch are
            // dropped first; with capacity 5 and 7 values, the first 2 are skipped.
            if (values.Count > _maxItemSourceSize)
            {
                values = values.Skip(values.Count - _maxItemSourceSize).ToList();
            }

            int numberOfNewItems;
            // First save: the earliest value comes from the batch and the backing fields are set
            // directly, because the EarliestItemIndex setter would read slot 0 before anything has
            // been appended. First and Last in this method need a non-empty batch.
            if (ValuesCount == 0)
            {
                _earliestValue = values.First();
                numberOfNewItems = _maxItemSourceSize;
                _earliestItemIndex = 0;
                _latestItemIndex = -1;
            }
            else
            {
                // Slots that can be filled before the physical end: unwrapped, capacity minus the
                // slots up to latest (capacity 5 and latest 2 give 2); wrapped, the slots from
                // earliest to the end.
                numberOfNewItems = EarliestItemIndex <= _latestItemIndex
                                       ? _maxItemSourceSize - (_latestItemIndex + 1)
                                       : _maxItemSourceSize - EarliestItemIndex;
            }

            // These items go in one run from the slot after latest; any rest wraps to slot 0
            // below.
            var valuesToOverwriteEarliest = values.Take(numberOfNewItems).ToArray();

            var nextIndex = GetNextIndex(_latestItemIndex);
            // While the buffer is not full the items are appended to the source; once it is full
            // they overwrite from the next slot, and the earliest index is moved past them.
            if (ValuesCount < _maxItemSourceSize)
            {
                if (ValuesCount == 0)
                {
                    _earliestValue = values.First();
                }

                ItemsSource.AppendItems(valuesToOverwriteEarliest);
            }
            else
            {
                ItemsSource.OverwriteItems(nextIndex, valuesToOverwriteEarliest);
                EarliestItemIndex = AddModulo(nextIndex, values.Count);
            }

            // Items that did not fit before the physical end are written from slot 0 and the
            // earliest slot becomes the one after them; 5 values of which 2 fit put 3 at slots 0
            // to 2 and earliest at AddModulo(5, -2) = 3.
            if (valuesToOverwriteEarliest.Length < values.Count)
            {
                ItemsSource.OverwriteItems(0, values.Skip(valuesToOverwriteEarliest.Length).ToArray());
                EarliestItemIndex = AddModulo(values.Count, -valuesToOverwriteEarliest.Length);
            }

            // Latest advances by the batch size modulo capacity; capacity 5, latest 4 and 2 new
            // values give slot 1.
            _latestItemIndex = AddModulo(_latestItemIndex, values.Count);
            _latestValue = values.Last();
        }

        protected override LogBuffer<IDataPointValueItem> GetValuesFromNonEmptySource(DateTime timestamp, int maxBufferSize)
        {
            // Returns up to maxBufferSize items from the item nearest the timestamp through the
            // latest item.
            int startingIndex = GetStartingIndex(timestamp);
            return CreateBuffer(GetItems(startingIndex, _latestItemIndex, maxBufferSize));
        }

        protected override LogBuffer<IDataPointValueItem> GetValuesFromNonEmptySource(IRange<DateTime> range)
        {
            // Collects every item from the one nearest range.Start to the last one at or before
            // range.End, fetched in ChunkSize pieces into one buffer.
            LogBuffer<IDataPointValueItem> returnedValues = CreateEmptyBuffer();

            int startingIndex = GetStartingIndex(range.Start);
            int endingIndex = GetEndingIndex(range.End);
            foreach (var chunk in GetItemsInChunks(startingIndex, endingIndex, ChunkSize))
            {
                returnedValues.AddRange(chunk);
            }

            return returnedValues;
        }

        /// <summary>
        /// Reads up to maxBufferSize items from startingIndex toward endIndex, both physical slots.
        /// The first part is capped by ValuesCount minus the start slot; when the start slot lies
        /// after the end slot the span wraps, and the rest is read from slot 0.
        /// </summary>
        private ICollection<IDataPointValueItem> GetItems(int startingIndex, int endIndex, int maxBufferSize)
        {
            // A one-slot span returns that single item.
            if (startingIndex == endIndex)
            {
                return new[] { ItemsSource[startingIndex] };
            }

            var maxAvailableItemsCount = Math.Min(maxBufferSize, ValuesCount - startingIndex);
            if (startingIndex < endIndex)
            {
                // Unwrapped span: the count is also capped at the inclusive distance to the end
                // slot.
                maxAvailableItemsCount = Math.Min(maxAvailableItemsCount, endIndex - startingIndex + 1);

                return ItemsSource.GetItems(startingIndex, maxAvailableItemsCount);
            }

            var returnedValues = new List<IDataPointValueItem>(ItemsSource.GetItems(startingIndex, maxAvailableItemsCount));
            // Wrapped span: with ValuesCount 5, start 3, end 1 and maxBufferSize 10, the first
            // read takes slots 3 and 4; the second takes min(5 - 2, 10 - 2, 1 + 1) = 2 items from
            // slot 0, giving slots 3, 4, 0, 1.
            if (maxAvailableItemsCount < maxBufferSize && maxAvailableItemsCount < ValuesCount)
            {
                var notHarvestedItemsCount = ValuesCount - maxAvailableItemsCount;
                var itemsToUseFromBegginingIndex = maxBufferSize - maxAvailableItemsCount;
                var itemsToHarvest = Math.Min(notHarvestedItemsCount, itemsToUseFromBegginingIndex);

                itemsToHarvest = Math.Min(itemsToHarvest, endIndex + 1);
                ICollection<IDataPointValueItem> restOfValues = ItemsSource.GetItems(0, itemsToHarvest);
                // The slot-0 part is appended when its first timestamp is not earlier than the
                // last item already read, otherwise it is put in front, so the result stays in
                // time order.
                if (restOfValues.First().Timestamp >= returnedValues.Last().Timestamp)
                {
                    returnedValues.AddRange(restOfValues);
                }
                else
                {
                    returnedValues.InsertRange(0, restOfValues);
                }
            }

            return returnedValues;
        }

        private int GetStartingIndex(DateTime timestamp)
        {
            // An exact match gives the slot directly; on a miss the complement is the slot of the
            // first later item, and the nearer of it and its predecessor is chosen.
            var indexCandidate = BinSearch(timestamp);
            if (indexCandidate < 0)
            {
                indexCandidate = GetClosestItemIndex(~indexCandidate, timestamp);
            }

            return indexCandidate;
        }

        private int GetEndingIndex(DateTime timestamp)
        {
            // Exact match, or else the slot before the first later item, which is the last item
            // earlier than the timestamp.
            var indexCandidate = BinSearch(timestamp);
            if (indexCandidate < 0)
            {
                indexCandidate = GetPreviousIndex(~indexCandidate);
            }

            return indexCandidate;
        }

        /// <summary>
        /// Prevents inserts beyond the capacity of items source, by adding modului operator.
        /// </summary>
        private int AddModulo(int first, int second)
        {
            // The C# remainder keeps the sign of the dividend, so a negative sum would give a
            // negative index; -1 + 1 = 0 maps the empty buffer's latest index to slot 0.
            return (first + second) % _maxItemSourceSize;
        }

        private int GetNextIndex(int index)
        {
            return AddModulo(index, 1);
        }

        private int GetPreviousIndex(int index)
        {
            // Slot 0 has a predecessor only when the buffer is full and wraps; otherwise stepping
            // back from 0 throws ArgumentException, as it does for a timestamp before the earliest
            // item of a buffer that has not filled yet.
            if (index == 0 && ValuesCount < _maxItemSourceSize)
            {
                throw new ArgumentException("index is 0 and items source is not full", "index");
            }

            return index == 0 ? _maxItemSourceSize - 1 : index - 1;
        }

        private int GetClosestItemIndex(int closestLaterIndex, DateTime referenceTimestamp)
        {
            var closestPreviousIndex = GetPreviousIndex(closestLaterIndex);

            var distanceToPrevious = referenceTimestamp.Subtract(ItemsSource[closestPreviousIndex].Timestamp);
            var distanceToLater = ItemsSource[closestLaterIndex].Timestamp.Subtract(referenceTimestamp);

            // Ties go to the earlier item; items at 10:00 and 10:04 and a reference of 10:02 pick
            // 10:00.
            return distanceToPrevious <= distanceToLater ? closestPreviousIndex : closestLaterIndex;
        }

        /// <summary>
        /// Binary search over positions 0 to ValuesCount - 1, each mapped to a physical slot by
        /// adding the earliest index modulo capacity; with capacity 5 and earliest 3, position 2 is
        /// slot 0. A miss returns the bitwise complement of the physical slot of the insertion
        /// point.
        /// </summary>
        private int BinSearch(DateTime searchedValue)
        {
            int low = 0;
            int high = ValuesCount - 1;

            while (low <= high)
            {
                int mid = (low + high) / 2;

                DateTime val = ItemsSource[AddModulo(EarliestItemIndex, mid)].Timestamp;

                if (searchedValue == val)
                {
                    return AddModulo(EarliestItemIndex, mid);
                }

                if (searchedValue > val)
                {
                    low = mid + 1;
                }
                else
                {
                    high = mid - 1;
                }
            }

            return ~AddModulo(EarliestItemIndex, low);
        }

        protected override IEnumerable<ICollection<IDataPointValueItem>> GetAllItemsSafely(int chunkSize)
        {
            // Enumerates from the earliest slot to the latest slot.
            return GetItemsInChunks(_earliestItemIndex, _latestItemIndex, chunkSize);
        }

        /// <summary>
        /// Inclusive count of slots from start to end, wrapping past the physical end: capacity 5,
        /// start 3 and end 1 give 2 + 1 + 1 = 4.
        /// </summary>
        private int GetItemsCountBetweenIndices(int startingIndex, int endingIndex)
        {
            if (startingIndex == endingIndex)
            {
                return 1;
            }

            if (startingIndex < endingIndex)
            {
                return endingIndex - startingIndex + 1;
            }

            return (_maxItemSourceSize - startingIndex) + endingIndex + 1;
        }

        /// <summary>
        /// Lazily yields successive GetItems results, each starting where the previous chunk ended
        /// modulo capacity, until the span's count is reached or a chunk comes back shorter than
        /// chunkSize. As an iterator, it reads nothing until the caller enumerates.
        /// </summary>
        private IEnumerable<ICollection<IDataPointValueItem>> GetItemsInChunks(int startingIndex, int endingIndex, int chunkSize)
        {
            var firstItemInChunkIndex = startingIndex;
            int valuesAlreadyReturned = 0;
            int totalItemsInResult = GetItemsCountBetweenIndices(startingIndex, endingIndex);
            while (valuesAlreadyReturned < totalItemsInResult)
            {
                // The chunk is also capped by the values still not returned out of ValuesCount.
                int currentChunkSize = Math.Min(chunkSize, ValuesCount - valuesAlreadyReturned);
                var chunk = GetItems(firstItemInChunkIndex, endingIndex, currentChunkSize);
                yield return chunk;

                if (chunk.Count < chunkSize)
                {
                    break;
                }

                valuesAlreadyReturned += chunk.Count();
                firstItemInChunkIndex = AddModulo(firstItemInChunkIndex, chunk.Count());
            }
        }
    }
}
