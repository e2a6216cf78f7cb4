/*
 * Background collection state that is valid while system memory is enabled. Activate subscribes to
 * settings changes, fetches the shared trend-recording cache if it is not yet set, and starts a
 * background thread. That thread waits one minute, then repeatedly checks the partition reserve
 * and saves offline data from the online controllers, spacing cycles by the configured cycle time.
 * Two manual-reset events coordinate shutdown: _stopEvent asks the loop and running operations to
 * stop, and _stoppedEvent is set when the thread exits, so Deactivate blocks until collection has
 * ended. Each cycle changes the slow-trending subscription interval and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using PECConfigurator.BL.Core;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Plugins.DeviceReportingXml;
using RENLEZA.Core.Platform;
using System.Threading.Tasks;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.PlugIns.SystemMemory.TrecCache;

namespace RENLEZA.Win.PlugIns.SystemMemory.SystemMemoryLogicStates
{
    class Running : SystemMemoryState
    {
        private readonly FreeSpaceMonitor _freeSpaceMonitor;

        /// <summary>
        /// Static, so it is shared by every Running instance; filled on the first Activate that
        /// finds it null and never cleared here.
        /// </summary>
        private static ITrecDescriptorsContainer _trecsCache;

        private readonly ISystemMemoryStateContext _smContext;

        private IOfflineDataProcessing OfflineDataProcessing => _smContext.OfflineDataProcessing;

        /// <summary>
        /// Also handed to each save operation and to the device-reporting wait, so one Set reaches
        /// the loop and the work in progress.
        /// </summary>
        private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent _stoppedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Setting is in minutes, e.g. SystemMemoryCycleTime 15 gives a 15-minute spacing between
        /// cycle starts.
        /// </summary>
        private TimeSpan LoopTime => TimeSpan.FromMinutes(Settings.SystemMemoryCycleTime);

        public Running(ISystemMemoryStateContext smContext, IModelContainer<SystemMemorySettings> settingsProvider) : base(settingsProvider)
        {
            if (smContext == null) throw new ArgumentNullException(nameof(smContext));
            _smContext = smContext;
            _freeSpaceMonitor = new FreeSpaceMonitor(settingsProvider);
        }

        public override bool IsValid()
        {
            return IsEnabled;
        }

        public override void Activate()
        {
            base.Activate();

            if (_trecsCache == null)
                _trecsCache = _smContext.TrecCacheOwner.Value.Cache;

            // Both events must be reset before the thread starts; a stop left set from an earlier
            // deactivation would end the new loop at once, and a stale stopped signal would let
            // StopThread return early.
            _stopEvent.Reset();
            _stoppedEvent.Reset();

            CreateAndStartThread(() =>
                {
                    try
                    {
                        // Initial one-minute delay before the first cycle; a stop during that
                        // minute returns without collecting, and the finally block still signals
                        // stopped.
                        if (_stopEvent.WaitOne(TimeSpan.FromMinutes(1)))
                            return;

                        var stopwatch = new Stopwatch();
                        do
                        {
                            stopwatch.Restart();
                            // Exceptions from one cycle are logged and swallowed so the loop keeps
                            // running on the next cycle.
                            try
                            {
                                _freeSpaceMonitor.CheckPartitionReserve();
                                GetOfflineData();
                            }
                            catch (Exception ex)
                            {
                                Log("System Memory interrupted", ex);
                            }

                            stopwatch.Stop();
                            // Overrun case: with a 10-minute loop time and a 12-minute cycle, the
                            // next cycle starts at once without waiting.
                            if (stopwatch.Elapsed > LoopTime && !IsStopRequested())
                                continue;

                            // Otherwise it waits for the rest of the period, e.g. a 4-minute cycle
                            // with a 10-minute loop time waits 6 minutes, ending early if stop is
                            // signalled.
                            if (IsStopRequested() || _stopEvent.WaitOne(LoopTime - stopwatch.Elapsed))
                                break;

                        } while (true);
                    }
                    finally
                    {
                        // Set in finally so StopThread is released even after an early return or
                        // an unhandled exception.
                        _stoppedEvent.Set();
                    }
                }
            );
        }

        private bool IsStopRequested()
        {
            // Zero timeout polls the stop signal without blocking.
            return _stopEvent.WaitOne(0);
        }

        /// <summary>
        /// Unsubscribes from settings first, then signals the thread and blocks until it has
        /// finished.
        /// </summary>
        public override void Deactivate()
        {
            base.Deactivate();
            StopThread();
        }
        protected override void SettingsChanged()
        {
            // Only a switch to disabled matters here; it notifies the owner, which then selects
            // NotRunning.
            if (IsEnabled)
                return;

            OnIsValidChanged();
        }

        /// <summary>
        /// Saves the current subscription interval, sets the trending cycle time in milliseconds
        /// (e.g. 5 minutes gives 300000), saves data from every online controller in parallel, then
        /// uploads device reporting, and restores the saved interval in finally even on failure or
        /// stop.
        /// </summary>
        private void GetOfflineData()
        {
            double subscriptionInterval = PecDateTimeConverter.UserDefinedSubscriptionInterval;
            // Materialised once so the same controllers are used for changing and restoring the
            // interval and for reporting.
            var controllerList = MainPecTargetList.GetReadOnlyInstance().OnlineControllers().ToArray();
            try
            {
                ChangeSlowTrendingInterval(Settings.SystemMemoryTrendingCycleTime * 60 * 1000, controllerList);

                Parallel.ForEach(controllerList, combinedPecTarget =>
                {
                    string deviceId = combinedPecTarget.Identification;

                    IDeviceManager deviceManager = combinedPecTarget.DeviceManager;

                    // A failure on one controller is logged and does not stop the uploads from the
                    // others.
                    try
                    {
                        string fileName = PathsBuilder.BuildOfflineDataFileName(deviceId, Settings.SystemMemoryDataPath);

                        IOperation logBlockOperation = OfflineDataProcessing.CreateSaveSystemMemoryDataOperation(deviceManager, fileName, _stopEvent, _trecsCache);
                        _smContext.OperationRunner.RunOperation(logBlockOperation);
                    }
                    catch (Exception ex)
                    {
                        Log("Upload failed: ", ex);
                    }
                });

                // Skips device reporting when a stop arrived during the uploads.
                if (IsStopRequested()) return;

                try
                {
                    TriggerUploadDeviceReporting(controllerList);
                }
                catch (Exception ex)
                {
                    Log("Device Reporting upload failed: ", ex);
                }
            }
            finally
            {
                ChangeSlowTrendingInterval(subscriptionInterval, controllerList);
            }
        }


        /// <summary>
        /// Sets the process-wide interval first, then sets subscription priority to Minimum on
        /// every given controller.
        /// </summary>
        private static void ChangeSlowTrendingInterval(double interval, IEnumerable<DRAVEVIO.CT.PecTool.Core.Target.IOnlineCombinedPecTarget> controllers)
        {
            PecDateTimeConverter.UserDefinedSubscriptionInterval = interval;
            ConfigTrending.SetPriorityAllDevices(SubscriptionPriority.Minimum, controllers);
        }

        /// <summary>
        /// Requests complete reporting data for all targets and blocks until the handler has
        /// written the XML file or a stop is signalled, whichever comes first; there is no other
        /// timeout.
        /// </summary>
        private void TriggerUploadDeviceReporting(IEnumerable<DRAVEVIO.CT.PecTool.Core.Target.IOnlineCombinedPecTarget> targetList)
        {
            var finishedEvent = new ManualResetEvent(false);

            DeviceReportingProvider provider = new DeviceReportingProvider();
            provider.Init(_smContext.LazyDeviceRegistry);
            provider.CompleteDataReceived += delegate(object sender, CompleteDataReceivedEventArgs e)
                                             {
                                                 try
                                                 {
                                                     var xmlDocument = e.Entries.ToXmlDocument();
                                                     xmlDocument.Save(PathsBuilder.BuildDeviceReportingFileName(Settings.SystemMemoryDataPath));
                                                 }
                                                 finally
                                                 {
                                                     // Set in finally so the wait ends even if building
                                                     // or saving the XML throws.
                                                     finishedEvent.Set();
                                                 }
                                             };

            provider.GetCompleteDataXmlAllPecs(targetList.Select(target => target.Identification));
            WaitHandle.WaitAny(new WaitHandle[] { finishedEvent, _stopEvent });
        }


        /// <summary>
        /// The new thread copies the caller's culture settings and is a background thread, so it
        /// does not keep the process alive at exit.
        /// </summary>
        private static void CreateAndStartThread(Action action)
        {
            //create and configure new thread
            var t = new Thread(() =>
                {
                    Log("Thread started");
                    action();
                })
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Name = "System memory",
                Priority = ThreadPriority.Normal,
                IsBackground = true
            };

            //start thread
            t.Start();
        }

        /// <summary>
        /// Waits without a timeout, so it returns only once the loop has exited.
        /// </summary>
        private void StopThread()
        {
            _stopEvent.Set();

            // Wait until receiver thread has ended
            if (_stoppedEvent.WaitOne(0) == false)
            {
                Log("Waiting for collection to end...");
                _stoppedEvent.WaitOne();
            }
            Log("Collection ended");
        }

        private static void Log(string message)
        {
            CTLog.Instance.Log(string.Format("System memory - {0}", message));
        }

        private static void Log(string message, Exception e)
        {
            CTLog.Instance.Log(string.Format("System memory - {0}", message), e);
        }


        /// <summary>
        /// Deactivate runs before base.Dispose, which calls Deactivate again; the second StopThread
        /// finds _stoppedEvent already set and returns after logging.
        /// </summary>
        public override void Dispose()
        {
            Deactivate();
            base.Dispose();
        }
    }
}
