/*
 * Queues read and write requests from any thread and drains them on one background worker thread
 * that runs in fixed-interval cycles until disposed. Enqueue methods append under a lock, and each
 * cycle swaps out the whole pending list for a fresh one, handing writes to the derived class
 * before reads. A derived class supplies the processing and error hooks and must call
 * LaunchWorkerThread before Dispose, which sets the stop flag and joins the thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using RENLEZA.Core.Platform;

namespace RENLEZA.Core.Devices.DataAccess
{
    public abstract class RequestWorkerBase<TRead, TWrite> : IDisposable
    {
        /// <summary>
        /// Guards both request lists: enqueuers append under it and the worker swaps lists under
        /// it, so no request is lost between taking a batch and adding new ones.
        /// </summary>
        private readonly object _lock = new object();
        private List<TRead> _readRequests = new List<TRead>();
        private List<TWrite> _writeRequests = new List<TWrite>();

        private readonly string _targetId;
        private readonly int _workerInterval;

        /// <summary>
        /// Volatile so the worker loop sees a stop set by Dispose or the finalizer on another
        /// thread.
        /// </summary>
        private volatile bool _disposed;
        private Thread _workerThread;

        protected RequestWorkerBase(int workerInterval, string targetId)
        {
            _workerInterval = workerInterval;
            _targetId = targetId;
        }

        public string TargetId
        {
            get
            {
                return _targetId;
            }
        }

        public event EventHandler<ExceptionEventArgs> ReconnectNeeded;

        protected void OnReconnectNeeded(object sender, ExceptionEventArgs eventArgs)
        {
            var handler = ReconnectNeeded;
            if (handler != null)
            {
                handler(sender, eventArgs);
            }
        }

        public virtual void EnqueueReadRequests(IEnumerable<TRead> requests)
        {
            lock (_lock)
            {
                _readRequests.AddRange(requests);
            }
        }

        public virtual void EnqueueReadRequest(TRead request)
        {
            EnqueueReadRequests(new[] { request });
        }

        public virtual void EnqueueWriteRequest(TWrite request)
        {
            EnqueueWriteRequests(new[] { request });
        }

        public virtual void EnqueueWriteRequests(IEnumerable<TWrite> requests)
        {
            lock (_lock)
            {
                _writeRequests.AddRange(requests);
            }
        }

        /// <summary>
        /// Starts the one thread running ProcessRequests; as a background thread it does not keep
        /// the process alive, and it copies the caller's cultures for the processing hooks.
        /// </summary>
        protected void LaunchWorkerThread(
                    ThreadPriority priority,
                    string threadName)
        {
            var ts = new ThreadStart(ProcessRequests);
            _workerThread = new Thread(ts)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Name = threadName,
                IsBackground = true,
                Priority = priority
            };
            _workerThread.Start();
        }

        protected abstract void UnprocessedException(ExceptionEventArgs eventArgs);

        protected abstract void ProcessingOverload(int workerInterval, int usedTime);

        protected abstract void UnprocessedReadException(RequestExceptionEventArgs<TRead> args);

        protected abstract void UnprocessedWriteException(RequestExceptionEventArgs<TWrite> args);

        protected abstract void ProcessReadRequests(List<TRead> requests);

        protected abstract void ProcessWriteRequests(List<TWrite> requests);

        protected virtual void ProcessRequests()
        {
            while (!_disposed)
            {
                try
                {
                    var processStartTime = DateTime.Now;

                    // 1. Process all scheduled write requests
                    if (_writeRequests.Count > 0)
                    {
                        List<TWrite> requests;
                        // The list is taken whole and replaced with an empty one presized to the
                        // batch, so the lock is held only for the swap while new requests keep
                        // queuing.
                        lock (_lock)
                        {
                            requests = _writeRequests;
                            _writeRequests = new List<TWrite>(requests.Count);
                        }

                        // A stop seen after the swap ends the loop and leaves the taken batch
                        // unprocessed.
                        if (_disposed)
                        {
                            break;
                        }

                        try
                        {
                            ProcessWriteRequests(requests);
                        }
                        catch (Exception exp)
                        {
                            // The hook gets a copy of the failed batch; the rethrow then skips the
                            // read step of this cycle, and the batch is not requeued.
                            var processedRequests = new List<TWrite>(requests);
                            var args = new RequestExceptionEventArgs<TWrite>(exp, processedRequests);
                            UnprocessedWriteException(args);
                            
                            throw;
                        }
                    }
                    
                    // 2. Process the scheduled read requests. This will most likely happen quite often
                    if (_readRequests.Count > 0)
                    {
                        List<TRead> requests;
                        lock (_lock)
                        {
                            requests = _readRequests;
                            _readRequests = new List<TRead>(requests.Count);
                        }

                        if (_disposed)
                        {
                            break;
                        }

                        try
                        {
                            ProcessReadRequests(requests);
                        }
                        catch (Exception exp)
                        {
                            var processedRequests = new List<TRead>(requests);
                            var args = new RequestExceptionEventArgs<TRead>(exp, processedRequests);
                            UnprocessedReadException(args);
                            
                            throw;
                        }
                    }
                    
                    // 3. Sleep for a while before the next iteration
                    var processTime = (int)(DateTime.Now - processStartTime).TotalMilliseconds;
                    
                    // With a 100 ms interval, a 97 ms cycle leaves 3 ms (under 5), so the overload
                    // hook runs and the worker sleeps the full 100 ms; a 40 ms cycle sleeps the
                    // remaining 60 ms.
                    if ((_workerInterval - processTime) < 5 || processTime > _workerInterval)
                    {
                        ProcessingOverload(_workerInterval, processTime);
                        Thread.Sleep(_workerInterval);
                        continue;
                    }

                    // Continue reading next snapshot after worker interval
                    Thread.Sleep(_workerInterval - processTime);
                }
                catch (Exception exp)
                {
                    // Any exception escaping a cycle, including rethrown batch failures, is
                    // reported here, and the loop pauses one interval and keeps running instead of
                    // ending the thread.
                    UnprocessedException(new ExceptionEventArgs(exp));
                    Thread.Sleep(_workerInterval);
                }
            }
        }

        #region IDispose maintenance

        [Obsolete("Use Dispose instead")]
        ~RequestWorkerBase()
        {
            _disposed = true;
        }

        public virtual void Dispose()
        {
            _disposed = true;
            // Join waits for the current cycle, including its sleep, so Dispose may block for
            // about one interval plus processing time.
            _workerThread.Join();
        }

        #endregion
    }
}
