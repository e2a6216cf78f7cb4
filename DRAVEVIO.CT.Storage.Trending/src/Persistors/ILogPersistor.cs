/*
 * Declares the operations of a log store: the same saving and reading calls as a persistence
 * strategy, plus Flush, Clear and, through IDisposable, release of the underlying storage.
 */
using System;
using System.Collections.Generic;

using DRAVEVIO.CT.Storage.Trending.PersistanceStrategies;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

using Evolve.Util.IO.LogRecorder;

namespace DRAVEVIO.CT.Storage.Trending.Persistors
{
    public interface ILogPersistor : IDisposable
    {
        int ValuesCount { get; }

        IDataPointValueItem EarliestValue { get; }

        IDataPointValueItem LatestValue { get; }

        void SaveValue(IDataPointValueItem value);

        void SaveValues(ICollection<IDataPointValueItem> values);

        LogBuffer<IDataPointValueItem> GetValues(DateTime timestamp, int maxBufferSize);

        LogBuffer<IDataPointValueItem> GetValues(IRange<DateTime> range);

        IDataPointValueItem GetClosestMatch(DateTime timestamp);

        void Flush();

        void Clear();

        IEnumerable<ICollection<IDataPointValueItem>> GetAllItems(int chunkSize);
    }
}
