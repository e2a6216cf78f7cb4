/*
 * Turns the public strategy operations into a template. Each public method rejects bad arguments
 * and handles empty sources and out-of-span timestamps itself. It then calls a protected hook that
 * can assume non-null, non-empty input inside the stored time span. EarliestValue and LatestValue,
 * supplied by the subclass, decide those boundary cases. Every buffer built here or by a subclass
 * uses one shared handler, whose matching rule picks the nearer of two candidates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using Evolve.Util.IO.LogRecorder;
using DRAVEVIO.CT.Storage.Trending.ItemSources;

namespace DRAVEVIO.CT.Storage.Trending.PersistanceStrategies.ItemsSourceStrategies
{
    public abstract class ItemSourceStrategyBase : ItemSourceStrategy
    {
        /// <summary>
        /// Static, so it is shared by every strategy instance and every buffer they return.
        /// </summary>
        private static readonly ILogItemHandler<IDataPointValueItem> MyHandler = 
            new MyHandlerClass();

        private class MyHandlerClass : ILogItemHandler<IDataPointValueItem>
        {
            public IDataPointValueItem ReadItemData(TextReader reader)
            {
                throw new NotImplementedException();
            }

            public IDataPointValueItem ReadItemData(
                TextReader reader, TimeSpan offset)
            {
                throw new NotImplementedException();
            }

            public void WriteItemData(IDataPointValueItem item, TextWriter writer)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Picks the candidate whose timestamp is nearer the reference. Only a strictly smaller
            /// lower gap wins, so a tie returns the upper one: reference 10:05, lower 10:00 and
            /// upper 10:10 gives 10:10.
            /// </summary>
            public IDataPointValueItem GetMatchingItem(IDataPointValueItem referenceItem,
                IDataPointValueItem lowerCandidate, IDataPointValueItem upperCandidate)
            {
                var diffLower = referenceItem.Timestamp.Subtract(lowerCandidate.Timestamp);
                var diffUpper = upperCandidate.Timestamp.Subtract(referenceItem.Timestamp);
                if (diffLower < diffUpper)
                {
                    return lowerCandidate;
                }

                return upperCandidate;
            }
        }

        public override int ValuesCount
        {
            // Counts the items in the source, not just the values saved through this instance.
            get { return ItemsSource.Count; }
        }

        protected ItemSourceStrategyBase(IItemsSource itemsSource)
            :base(itemsSource)
        {
        }

        public override void SaveValue(IDataPointValueItem value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            SaveNonNullValue(value);
        }

        public override void SaveValues(ICollection<IDataPointValueItem> values)
        {
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            // An empty batch returns before the hook, so SaveSomeValues can take First and Last
            // without checking.
            if (values.Count == 0)
            {
                return;
            }

            SaveSomeValues(values);
        }

        public override LogBuffer<IDataPointValueItem> GetValues(DateTime timestamp, int maxBufferSize)
        {
            if (ValuesCount == 0)
            {
                // An empty source gives an empty buffer before EarliestValue or LatestValue is
                // read.
                return LogBuffer<IDataPointValueItem>.CreateEmpty(MyHandler);
            }

            // At or after the latest value, the result is that single value, whatever
            // maxBufferSize is.
            if (timestamp >= LatestValue.Timestamp)
            {
                return new LogBuffer<IDataPointValueItem>(
                    MyHandler, 
                    new[]{LatestValue});
            }

            // Earlier timestamps are moved up to the earliest one, so the search starts at the
            // first stored item.
            if (timestamp <= EarliestValue.Timestamp)
            {
                return GetValuesFromNonEmptySource(EarliestValue.Timestamp, maxBufferSize);
            }
            
            return GetValuesFromNonEmptySource(timestamp, maxBufferSize);
        }

        public override LogBuffer<IDataPointValueItem> GetValues(IRange<DateTime> range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("range");
            }

            if (ValuesCount == 0 || range.IsEmpty)
            {
                return LogBuffer<IDataPointValueItem>.CreateEmpty(MyHandler);
            }

            var availableRange = new Range<DateTime>(EarliestValue.Timestamp, LatestValue.Timestamp);
            // No overlap yields an empty buffer: with stored values from 10:00 to 11:00, a request
            // for 9:00 to 9:30 returns nothing.
            if ((availableRange.End < range.Start) || (range.End < availableRange.Start))
            {
                return LogBuffer<IDataPointValueItem>.CreateEmpty(MyHandler);
            }

            // A start before the stored span is clamped to the earliest timestamp, so 9:30 to
            // 10:30 becomes 10:00 to 10:30. The end is left for the hook to trim.
            if (range.Start < availableRange.Start)
            {
                range = new Range<DateTime>(availableRange.Start, range.End);
            }

            return GetValuesFromNonEmptySource(range);
        }

        public override IDataPointValueItem GetClosestMatch(DateTime timestamp)
        {
            // An empty source returns null rather than throwing.
            if (ValuesCount == 0)
            {
                return null;
            }
            if (timestamp >= LatestValue.Timestamp)
            {
                return LatestValue;
            }
            if (timestamp <= EarliestValue.Timestamp)
            {
                return EarliestValue;
            }

            // Calls the hook with a buffer size of one, so First is the item the subclass picks
            // for the timestamp.
            var closetMatch = GetValuesFromNonEmptySource(timestamp, 1);
            return closetMatch.First;
        }

        public override IEnumerable<ICollection<IDataPointValueItem>> GetAllItems(int chunkSize)
        { 
            if (chunkSize <= 0)
            {
                throw new ArgumentOutOfRangeException("chunkSize", "Chunk size needs to be greater than zero");
            }
            
            if (ValuesCount == 0)
            {
                // An empty source yields one empty chunk rather than an empty sequence, so a
                // caller looping over chunks still runs once.
                return new[] {new IDataPointValueItem[]{}};
            }

            return GetAllItemsSafely(chunkSize);
        }

        protected abstract void SaveNonNullValue(IDataPointValueItem value);

        protected abstract void SaveSomeValues(ICollection<IDataPointValueItem> values);

        protected abstract LogBuffer<IDataPointValueItem> GetValuesFromNonEmptySource(
            DateTime timestamp, int maxBufferSize);

        protected abstract LogBuffer<IDataPointValueItem> GetValuesFromNonEmptySource(
            IRange<DateTime> range);

        protected abstract IEnumerable<ICollection<IDataPointValueItem>> GetAllItemsSafely(int chunkSize);
        
        protected LogBuffer<IDataPointValueItem> CreateBuffer(IEnumerable<IDataPointValueItem> items)
        {
            // Every buffer gets the shared handler, so all of them use the same matching rule.
            return new LogBuffer<IDataPointValueItem>(MyHandler, items);
        }

        protected LogBuffer<IDataPointValueItem> CreateEmptyBuffer()
        {
            return new LogBuffer<IDataPointValueItem>(MyHandler);
        }
    }
}
