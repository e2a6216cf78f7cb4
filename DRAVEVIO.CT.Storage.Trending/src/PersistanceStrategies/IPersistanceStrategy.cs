using System;
using System.Collections.Generic;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

using Evolve.Util.IO.LogRecorder;

namespace DRAVEVIO.CT.Storage.Trending.PersistanceStrategies
{
    /// <summary>
    /// Defines an object that is capable of maintaing a collection of values that is sorted by timestamp.
    /// </summary>
    public interface IPersistanceStrategy
    {
        int ValuesCount { get; }

        IDataPointValueItem EarliestValue { get; }

        IDataPointValueItem LatestValue { get; }

        void SaveValue(IDataPointValueItem value);

        void SaveValues(ICollection<IDataPointValueItem> values);

        LogBuffer<IDataPointValueItem> GetValues(DateTime timestamp, int maxBufferSize);

        LogBuffer<IDataPointValueItem> GetValues(IRange<DateTime> range);

        IDataPointValueItem GetClosestMatch(DateTime timestamp);

        IEnumerable<ICollection<IDataPointValueItem>> GetAllItems(int chunkSize);
    }
}
