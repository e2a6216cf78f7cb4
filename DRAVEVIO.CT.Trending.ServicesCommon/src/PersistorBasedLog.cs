/*
 * A data-point log that passes all storage, counting, range reads and closest-match lookups
 * straight to one ILogPersistor, which it owns and disposes. The first and last timestamps return
 * DateTime.MinValue while the persistor holds no values, so the earliest and latest values are
 * only read when at least one exists. Clear and Dispose both hold the base class's DisposedLock.
 * This keeps a clear from re-registering the event listener on a log that is being disposed at the
 * same moment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DRAVEVIO.CT.Storage.Trending.Persistors;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using Evolve.Util.IO.LogRecorder;

namespace DRAVEVIO.CT.Trending.ServicesCommon
{
    public class PersistorBasedLog : DataPointLogBase
    {
        private readonly ILogPersistor _persistor;

        protected ILogPersistor Persistor
        {
            get { return _persistor; }
        }

        public override DateTime FirstTimestamp
        {
            get { return Count == 0 ? DateTime.MinValue : _persistor.EarliestValue.Timestamp; }
        }

        public override DateTime LastTimestamp
        {
            get { return Count == 0 ? DateTime.MinValue : _persistor.LatestValue.Timestamp; }
        }

        public override long Count
        {
            get { return _persistor.ValuesCount; }
        }

        public override bool IsEmpty
        {
            get { return Count == 0; }
        }

        public PersistorBasedLog(IDataPoint dataPoint, ILogPersistor persistor) : base(dataPoint)
        {
            if (persistor == null) throw new ArgumentNullException("persistor");

            _persistor = persistor;
        }

        /// <summary>
        /// The factory is invoked once, right away, and its result goes through the other
        /// constructor's null check.
        /// </summary>
        public PersistorBasedLog(IDataPoint dataPoint, Func<ILogPersistor> persistorCreator) 
            : this(dataPoint, persistorCreator.Invoke())
        {
        }

        public override LogBuffer<IDataPointValueItem> GetItems(IRange<DateTime> range)
        {
            return _persistor.GetValues(range);
        }

        public override void AddItem(IDataPointValueItem item)
        {
            _persistor.SaveValue(item);
        }

        public override void AddItems(ICollection<IDataPointValueItem> items)
        {
            _persistor.SaveValues(items);
        }

        public override void Clear()
        {
            // The listener is detached while the persistor empties and is re-attached only if the
            // log has not been disposed. The lock stops Dispose from running between these steps.
            lock (DisposedLock)
            {
                DeregisterEventListener();
                _persistor.Clear();

                if (!Disposed)
                {
                    RegisterEventListener();
                }
            }
        }

        public override IDataPointValueItem GetClosestMatch(DateTime timestamp)
        {
            return _persistor.GetClosestMatch(timestamp);
        }

        public override LogBuffer<IDataPointValueItem> GetBufferedItems(DateTime timestamp, int maxBufferSize)
        {
            return _persistor.GetValues(timestamp, maxBufferSize);
        }

        public override void Export(FileInfo file)
        {
            // FileMode.Create overwrites an existing file. FileShare.None blocks other opens until
            // the export finishes.
            using(var stream = new FileStream(file.FullName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Export(stream);
            }
        }

        public override void Export(Stream output)
        {
            // Disposing the StreamWriter also closes the caller's output stream.
            using(var writer = new StreamWriter(output))
            {
                // Each element GetAllItems yields is itself a group of items. Every item in it is
                // written in turn through ItemHandler.
                foreach(var item in _persistor.GetAllItems(1024))
                {
                    foreach(var trendingItem in item)
                    {
                        ItemHandler.WriteItemData(trendingItem, writer);
                    }
                }
                writer.Flush();
            }
        }

        protected override void Dispose(bool disposing)
        {
            lock (DisposedLock)
            {
                // The base dispose runs first under the lock. The persistor is released only on an
                // explicit dispose, not on the finalizer path where disposing is false.
                base.Dispose(disposing);

                if (!disposing) return;

                _persistor.Dispose();
            }
        }

    }
}
