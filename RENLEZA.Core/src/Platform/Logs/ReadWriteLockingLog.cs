/*
 * Funnels every call on a wrapped IDataPointLog through one ReaderWriterLockSlim. Reads
 * (timestamps, lookups, item buffers, count, export) run under a shared read lock, so several can
 * run at once. Changes (adding items, clearing, stopping, disposing) run under an exclusive write
 * lock. Each locked member takes the lock once, around a single call on the base log. The lock
 * uses the default no-recursion policy, so a delegate must never call back into this wrapper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Evolve.Util.IO.LogRecorder;

namespace RENLEZA.Core.Platform.Logs
{
    /// <summary>
    /// Wraps an underlying log and guards all access to it with a reader/writer lock.
    /// </summary>
    public class ReadWriteLockingLog : IDataPointLog
    {
        /// <summary>
        /// Every IDataPointLog member forwards here; the wrapper holds no log data of its own.
        /// </summary>
        private readonly IDataPointLog _baseLog;
        /// <summary>
        /// One lock per wrapper, shared by all of its members; it only orders calls made through
        /// this wrapper.
        /// </summary>
        private readonly ReaderWriterLockSlim _readerWriterLock = new ReaderWriterLockSlim();

        public ReadWriteLockingLog(IDataPointLog baseLog)
        {
            // Null is rejected here so the error shows at construction, not at the first forwarded
            // call.
            if (baseLog == null) throw new ArgumentNullException("baseLog");

            _baseLog = baseLog;
        }

        /// <summary>
        /// Returns the delegate's result while holding the shared lock; the finally releases it
        /// even if the delegate throws, so a failed read cannot block later writers.
        /// </summary>
        private T DoReadOperation<T>(Func<T> readOperation)
        {
            try
            {
                _readerWriterLock.EnterReadLock();
                return readOperation();
            }
            finally
            {
                _readerWriterLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Lets void reads reuse the generic overload; the true it returns is only a placeholder
        /// and is discarded.
        /// </summary>
        private void DoReadOperation(Action readOperation)
        {
            DoReadOperation(() =>
                {
                    readOperation();
                    return true;
                });
        }

        /// <summary>
        /// Waits until all current readers leave, then blocks new readers and writers until the
        /// delegate returns or throws.
        /// </summary>
        private void DoWriteOperation(Action writeOperation)
        {
            try
            {
                _readerWriterLock.EnterWriteLock();
                writeOperation();
            }
            finally
            {
                _readerWriterLock.ExitWriteLock();
            }
        }

        #region IDataPointLog Members

        /// <summary>
        /// Readers going through this wrapper wait until the add has finished, so they never run
        /// alongside it.
        /// </summary>
        public void AddItem(IDataPointValueItem item)
        {
            DoWriteOperation(() =>
                {
                    _baseLog.AddItem(item);
                });
        }

        public void AddItems(ICollection<IDataPointValueItem> items)
        {
            DoWriteOperation(() =>
                    {
                        _baseLog.AddItems(items);
                    });

        }

        public DateTime FirstTimestamp
        {
            get
            {
                return DoReadOperation(() =>
                {
                    return _baseLog.FirstTimestamp;
                });
            }
        }

        public DateTime LastTimestamp
        {
            get
            {
                return DoReadOperation(() =>
                {
                    return _baseLog.LastTimestamp;
                });
            }
        }

        public void Stop()
        {
            DoWriteOperation(() =>
                {
                    _baseLog.Stop();
                });
        }

        #endregion

        #region INDEX-LOG Members

        public void Clear()
        {
            DoWriteOperation(() =>
            {
                _baseLog.Clear();
            });
        }

        /// <summary>
        /// The match is looked up under the read lock, but the returned item is used after the lock
        /// is released.
        /// </summary>
        public IDataPointValueItem GetClosestMatch(DateTime timestamp)
        {
            return DoReadOperation(() =>
                {
                    return _baseLog.GetClosestMatch(timestamp);
                });
        }

        /// <summary>
        /// The buffer is built under the read lock; reading it afterwards happens outside the lock.
        /// </summary>
        public LogBuffer<IDataPointValueItem> GetBufferedItems(DateTime timestamp, int maxBufferSize)
        {
            return DoReadOperation(() =>
               {
                   return _baseLog.GetBufferedItems(timestamp, maxBufferSize);
               });
        }

        public LogBuffer<IDataPointValueItem> GetItems(RENLEZA.Core.Util.IRange<DateTime> range)
        {
            return DoReadOperation(() =>
            {
                return _baseLog.GetItems(range);
            });
        }

        #endregion

        #region INumericallyKeyed Members

        /// <summary>
        /// Index properties forward directly and take no lock.
        /// </summary>
        public int LogIndex { get { return _baseLog.LogIndex; } set { _baseLog.LogIndex = value; } }

        #endregion

        #region IDataPointLog Members


        public int FileNameLogIndex { get { return _baseLog.FileNameLogIndex; } set { _baseLog.FileNameLogIndex = value; } }

        #endregion

        #region IDownloadableDataPoint Members


        public IDataPoint LoggedDataPoint { get { return _baseLog.LoggedDataPoint; } }

        #endregion

        #region IIndexedLog Members

        /// <summary>
        /// Exports the log to the specified file destination
        /// </summary>
        /// <param name="file">the destination file to which the file is to be exported</param>
        public void Export(FileInfo file)
        {
            // Export runs under the read lock, so other reads may overlap it, while adds, clears,
            // stops and disposal wait until it ends.
            DoReadOperation(() =>
                {
                    _baseLog.Export(file);
                });
        }

        /// <summary>
        /// Exports the log to the specified output stream.
        /// </summary>
        /// <param name="output">Output stream.</param>
        public void Export(Stream output)
        {
            DoReadOperation(() =>
                {
                    _baseLog.Export(output);
                });
        }

        /// <summary>
        /// Gets the count of items in the index log
        /// </summary>
        public long Count
        {
            get
            {
                // IsEmpty is computed from this property, so it takes the read lock too and counts
                // zero items as empty.
                return DoReadOperation(() =>
                    {
                        return _baseLog.Count;
                    });
            }
        }

        /// <summary>
        /// Is the log empty?
        /// </summary>
        public bool IsEmpty { get { return this.Count == 0L; } }

        #endregion

        /// <summary>
        /// Implementation of <see cref="IComparable{IDataPointLog}"/> interface
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(IDataPointLog other)
        {
            // Comparison forwards to the base log without locking.
            return _baseLog.CompareTo(other);
        }

        #region IDisposable

        public void Dispose()
        {
            // Disposal takes the write lock, so it waits for in-flight reads and exports to finish
            // first.
            DoWriteOperation(() =>
                {
                    _baseLog.Dispose();
                });
        }
        #endregion
    }
}
