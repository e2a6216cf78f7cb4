/*
 * Serializes access to a persistence strategy and a stream with one private lock. Every save, read
 * and count goes to the strategy inside the lock, while the stream itself is only flushed,
 * truncated by Clear and closed by Dispose. The stream must be readable, writable and seekable,
 * which the constructor checks once.
 */
using System;
using System.Collections.Generic;
using System.IO;

using DRAVEVIO.CT.Storage.Trending.PersistanceStrategies;
using DRAVEVIO.CT.Storage.Trending.ValueItemReaderWriters;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;

using Evolve.Util.IO.LogRecorder;

namespace DRAVEVIO.CT.Storage.Trending.Persistors
{
    public class SingleStreamPersistor : ILogPersistor
    {
        private readonly Stream _persistingStream;
        private readonly IPersistanceStrategy _persistanceStrategy;

        public int ValuesCount
        {
            get { return Lock(() => _persistanceStrategy.ValuesCount); }
        }

        public IDataPointValueItem EarliestValue
        {
            get { return Lock(() => _persistanceStrategy.EarliestValue); }
        }

        public IDataPointValueItem LatestValue
        {
            get { return Lock(() => _persistanceStrategy.LatestValue); }
        }

        /// <summary>
        /// Monitor object used by every locked member; the lock statement is re-entrant on the same
        /// thread, which Clear relies on when it calls Flush inside its own lock.
        /// </summary>
        private readonly object _lock = new object();

        public SingleStreamPersistor(Stream persistingStream, IPersistanceStrategy persistanceStrategy)
        {
            if (persistingStream == null)
            {
                throw new ArgumentNullException("persistingStream");
            }

            if (persistanceStrategy == null)
            {
                throw new ArgumentNullException("persistanceStrategy");
            }

            // A stream lacking any of read, write or seek is rejected with ArgumentException.
            if (!persistingStream.CanRead || !persistingStream.CanWrite || !persistingStream.CanSeek)
            {
                throw new ArgumentException("Provided stream does not meet the persistance requirements (read & write & seek)", "persistingStream");
            }

            _persistingStream = persistingStream;
            _persistanceStrategy = persistanceStrategy;
        }

        /// <summary>
        /// Runs an action while holding the lock; the generic overload below does the same and
        /// returns the action's result.
        /// </summary>
        private void Lock(Action saveAction)
        {
            lock (_lock)
            {
                saveAction();
            }
        }

        private T Lock<T>(Func<T> readAction)
        {
            lock (_lock)
            {
                return readAction();
            }
        }

        public void SaveValue(IDataPointValueItem value)
        {
            Lock(() => _persistanceStrategy.SaveValue(value));
        }

        public void SaveValues(ICollection<IDataPointValueItem> values)
        {
            Lock(() => _persistanceStrategy.SaveValues(values));
        }

        public LogBuffer<IDataPointValueItem> GetValues(DateTime timestamp, int maxBufferSize)
        {
            return Lock(() => _persistanceStrategy.GetValues(timestamp, maxBufferSize));
        }

        public LogBuffer<IDataPointValueItem> GetValues(IRange<DateTime> range)
        {
            return Lock(() => _persistanceStrategy.GetValues(range));
        }

        public IDataPointValueItem GetClosestMatch(DateTime timestamp)
        {
            return Lock(() => _persistanceStrategy.GetClosestMatch(timestamp));
        }

        public void Flush()
        {
            Lock(() => _persistingStream.Flush());
        }

        public void Clear()
        {
            Lock(
                () =>
                {
                    // Flush re-enters the lock already held here, then the stream is truncated to
                    // zero length; the strategy's own counts and earliest and latest values are
                    // not reset by this call.
                    Flush();
                    _persistingStream.SetLength(0);
                });
        }

        public IEnumerable<ICollection<IDataPointValueItem>> GetAllItems(int chunkSize)
        {
            // Only obtaining the sequence happens under the lock; if the strategy returns a lazily
            // evaluated sequence, its items are read while the caller enumerates, after the lock
            // is released.
            return Lock(() => _persistanceStrategy.GetAllItems(chunkSize));
        }

        public void Dispose()
        {
            // Closes the stream; the strategy is left as it is.
            _persistingStream.Close();
        }
    }
}
