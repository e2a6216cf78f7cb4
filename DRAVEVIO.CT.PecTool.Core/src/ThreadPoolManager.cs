/*
 * Queues actions on the .NET thread pool with invariant culture and a thread name built from the
 * operation. In worker mode it also keeps a count of queued but unfinished items under
 * WorkerLocker. Finishing workers decrement the count and pulse the lock, and
 * WaitAllThreadsFinished waits on those pulses until the count reaches zero.
 */
using System;
using System.Globalization;
using System.Threading;
using LansaLin.DA.TargetAccessException;

namespace DRAVEVIO.CT.PecTool.Core
{
    public static class ThreadPoolManager
    {
        private static readonly object WorkerLocker = new object();
        private static int _numberOfWorkersThreads;

        /// <summary>
        /// Returns whether the item was queued. Errors while queueing are wrapped in
        /// TargetInternalException, while exceptions thrown by the action itself occur on the pool
        /// thread and are not caught here.
        /// </summary>
        public static bool RunCommon(string operation, Action specificAction, bool worker = false)
        {
            try
            {
                bool queued;
                try
                {
                    if (worker)
                    {
                        // The lock is held across queueing and the increment, so a fast item's
                        // decrement blocks until the count has been raised.
                        Monitor.Enter(WorkerLocker);
                    }

                    WaitCallback callback = state =>
                    {
                        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                        if (Thread.CurrentThread.Name == null) // a pool thread's name can be set once
                        Thread.CurrentThread.Name = "PECConfigurator.BL.Core.UpdateManager: " + operation;
                        try
                        {
                            specificAction();
                        }
                        finally
                        {
                            if (worker)
                            {
                                lock (WorkerLocker)
                                {
                                    _numberOfWorkersThreads--;
                                    Monitor.Pulse(WorkerLocker);
                                }
                            }
                        }
                    };

                    queued = ThreadPool.QueueUserWorkItem(callback);
                    if (queued)
                    {
                        if (worker)
                        {
                            _numberOfWorkersThreads++;
                        }
                    }
                }
                finally
                {
                    if (worker)
                    {
                        Monitor.Exit(WorkerLocker); 
                    }
                }

                return queued;
            }
            catch (Exception ex)
            {
                throw new TargetInternalException("Unable to queue PecTarget." + operation, ex);
            }
        }

        public static bool RunWorkerCommon(string operation, Action specificAction)
        {
            return RunCommon(operation, specificAction, true);
        }
        /// <summary>
        /// The timeout, in milliseconds, applies to each wait and restarts after every pulse.
        /// Example: two workers queued give a count of 2; the first finish wakes the waiter at 1,
        /// and the second gives 0 and returns true. It returns false if a wait times out while
        /// workers remain.
        /// </summary>
        public static bool WaitAllThreadsFinished(int timeout)
        {
            bool waited;
            lock (WorkerLocker)
            {
                waited = true;
                while (_numberOfWorkersThreads > 0 && waited != false)
                {
                    waited = Monitor.Wait(WorkerLocker, timeout);
                }
            }

            return waited;
        }
    }
}
