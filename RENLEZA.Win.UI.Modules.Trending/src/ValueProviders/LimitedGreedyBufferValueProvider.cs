/*
 * Before every read, drops buffered samples that predate the data log's first timestamp, but only
 * in batches at or above the limit, then defers to the base provider.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs.LogEntries;

namespace RENLEZA.Win.UI.Modules.Trending.ValueProviders
{
    internal class LimitedGreedyBufferValueProvider : GreedyBufferValueProvider
    {
        private const int ExcessiveItemsLimit = 2000;

        public LimitedGreedyBufferValueProvider(IDataPointLog log, LogEntry entry) : base(log, entry)
        {
        }

        public override ICollection<IDataPointValueItem> GetValues(IRange<DateTime> range)
        {
            if (Buffer is null || Buffer.IsEmpty)
            {
                return base.GetValues(range);
            }

            if (Log.FirstTimestamp > Buffer.First.Timestamp)
            {
                var index = Buffer.GetBufferIndex(Log.FirstTimestamp);
                // With index 2500, items 0 through 2500 (2501 samples) are removed; with index
                // 1999 none are, so trimming waits until a large batch has aged out.
                if (index >= ExcessiveItemsLimit)
                {
                    Buffer.RemoveRange(0, index + 1);
                }
            }

            return base.GetValues(range);
        }
    }
}
