/*
 * Wraps another persistence strategy and passes on only values whose timestamp is not earlier than
 * the current latest value, so saved items arrive in time order; counts, reads and lookups are
 * forwarded unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evolve.Util.IO.LogRecorder;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

namespace DRAVEVIO.CT.Storage.Trending.PersistanceStrategies
{
    public class StrictOrderByTimePersistanceStrategy : IPersistanceStrategy
    {
        private readonly IPersistanceStrategy _baseStrategy;

        public int ValuesCount
        {
            get { return _baseStrategy.ValuesCount; }
        }

        public IDataPointValueItem EarliestValue
        {
            get { return _baseStrategy.EarliestValue; }
        }

        public IDataPointValueItem LatestValue
        {
            get { return _baseStrategy.LatestValue; }
        }

        public StrictOrderByTimePersistanceStrategy(IPersistanceStrategy baseStrategy)
        {
            if (baseStrategy == null)
            {
                throw new ArgumentNullException("baseStrategy");
            }

            _baseStrategy = baseStrategy;
        }

        /// <summary>
        /// True when nothing is stored yet or the timestamp equals or follows the latest; equal
        /// timestamps are kept.
        /// </summary>
        private bool IsLatest(IDataPointValueItem value)
        {
            return LatestValue == null || value.Timestamp >= LatestValue.Timestamp;
        }

        public void SaveValue(IDataPointValueItem value)
        {
            // Older values are dropped silently, without an exception.
            if (!IsLatest(value))
            {
                return;
            }

            _baseStrategy.SaveValue(value);
        }

        public void SaveValues(ICollection<IDataPointValueItem> values)
        {
            // The batch is sorted first, then each value is compared with the latest value from
            // before this call, since ToArray runs the filter before anything is saved; with
            // latest 10:00, a batch of 10:05, 9:50 and 10:00 saves 10:00 and 10:05.
            _baseStrategy.SaveValues(values.OrderBy(value => value.Timestamp).Where(IsLatest).ToArray());
        }

        public LogBuffer<IDataPointValueItem> GetValues(DateTime timestamp, int maxBufferSize)
        {
            return _baseStrategy.GetValues(timestamp, maxBufferSize);
        }

        public LogBuffer<IDataPointValueItem> GetValues(IRange<DateTime> range)
        {
            return _baseStrategy.GetValues(range);
        }

        public IDataPointValueItem GetClosestMatch(DateTime timestamp)
        {
            return _baseStrategy.GetClosestMatch(timestamp);
        }

        public IEnumerable<ICollection<IDataPointValueItem>> GetAllItems(int chunkSize)
        {
            return _baseStrategy.GetAllItems(chunkSize);
        }
    }
}
