/*
 * Keeps a local list of a controller's fast-trend recorders in step with the device, which it
 * reaches through SOAP calls. InitService builds a block lister that reads recorder blocks and a
 * config setter that writes them. If the "M/S" connection status is defined, it requests an
 * initial listing and starts a background thread that re-reads the list every ten seconds.
 * Recorder collection changes go through Recorders, with per-recorder flags in
 * _hasMoreCurrentConfiguration. While a configuration write is pending, cyclic reads are
 * suppressed, so a half-applied device state is not reported as a change. Replies are processed
 * inside DoWhenNotDisposed, so disposal waits for them to finish.
 */
namespace RENLEZA.Devices.AC800Pec.Net.Services.FastTrending
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using RENLEZA.Core.Log;
    using RENLEZA.Core.Platform;
    using RENLEZA.Core.Platform.Util;
    using RENLEZA.Core.Platform.Data_Points;
    using RENLEZA.Core.Platform.Devices;
    using RENLEZA.Devices.AC800Pec.Net.Services.Util;
    using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
    using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
    using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
    using RENLEZA.Devices.Services.FastTrending;
    using PecFastTrendingStaticConfiguration = RENLEZA.Devices.AC800Pec.Net.Services.FastTrending.Util.PecFastTrendingStaticConfiguration;

    /// <summary>
    /// Fast trending service implementation for AC800Pec.
    /// </summary>
    public class PecFastTrendingService : FastTrendingManagerBase
    {
        /// <summary>
        /// Lock object to ensure that <see cref="PecFastTrendingService"/> is not disposed before
        /// <see cref="PecDeviceManager"/> calls <see cref="Dispose"/>.
        /// </summary>
        private readonly object _disposedLock = new object();

        /// <summary>
        /// Dictionary, which associates a <see cref="PecFastTrendingRecorder"/> instance id with
        /// a boolean value that describes whether the configuration sent from AWin is set or not.
        /// </summary>
        private readonly Dictionary<int, bool> _hasMoreCurrentConfiguration = new Dictionary<int, bool>();

        /// <summary>
        /// The auto-read thread sleeps this long before each cycle, so the device is polled about
        /// every 10 s, and the pending-write timeout of five cycles comes to roughly 50 s.
        /// </summary>
        private const int ThreadIntervalInMiliseconds = 10000;
        private PecManager _pecManager;
        /// <summary>
        /// Set by OverwriteRecorders and when a cyclic read adds a recorder. Cleared when the
        /// connection drops, so that GetRecorders runs a blocking listing again on its next call.
        /// </summary>
        private bool _recordersRetrieved;
        private PecSoapTrending _pecSoapTrending;

        /// <summary>
        /// Reads recorder blocks from the device, either asynchronously into a callback or
        /// synchronously for GetRecorders.
        /// </summary>
        private TrendRecBlockLister _blockLister;
        /// <summary>
        /// Writes configurations to the device and raises NewTrendRecConfigurationSet when the
        /// device accepts one.
        /// </summary>
        private TrendRecConfigSetter _configSetter;

        /// <summary>
        /// Flag that indicates whether a configuration of the trend recorder is set currently.
        /// </summary>
        private bool _settingConfigurationPending;

        /// <summary>
        /// Boolean value that describes whether the instance is already disposed
        /// or not.
        /// </summary>
        private volatile bool _isDisposed;
        
        /// <summary>
        /// Initializes the service for the given device manager.
        /// </summary>
        public override void InitService(IDeviceManager deviceManager)
        {
            // The base initialisation must run first; Recorders and DeviceId come from the base
            // class and are used below.
            base.InitService(deviceManager);

            _pecManager = (PecManager)deviceManager;
            _pecSoapTrending = new PecSoapTrending(_pecManager, new PecSoapExceptionCheckNonStatic());
            _blockLister = new TrendRecBlockLister(_pecManager, _pecSoapTrending);
            _configSetter = new TrendRecConfigSetter(_pecSoapTrending);

            // Runs when the device has accepted a written configuration. It adopts that
            // configuration as the recorder's actual one, raises a change event, and lifts the
            // suppression of cyclic reads.
            _configSetter.NewTrendRecConfigurationSet += delegate(object sender, NewTrendRecConfigSetEventArgs e)
            {
                DoWhenNotDisposed(delegate
                {
                    PecFastTrendingRecorder currentRecorder;
                    lock (Recorders)
                    {
                        // Looks the recorder up again by id in the current collection, because
                        // OverwriteRecorders may have replaced the instances since the write was
                        // started.
                        currentRecorder = (PecFastTrendingRecorder)Recorders[e.Recorder.RecorderId];
                    }

                    PecFastTrendingConfiguration oldConfiguration;
                    lock (_hasMoreCurrentConfiguration)
                    {
                        // Setting the flag to true makes later cyclic reads that still show the
                        // older device state be skipped instead of rolling the configuration back.
                        // The next read that matches resets it to false.
                        _hasMoreCurrentConfiguration[currentRecorder.RecorderId] = true;
                        // The clone is taken before ActualConfiguration is overwritten, so
                        // CompareConfigurations sees the previous state. Both steps run under the
                        // same lock as the cyclic reader.
                        oldConfiguration = (PecFastTrendingConfiguration)currentRecorder.GetCurrentConfigurationClone();
                        currentRecorder.ActualConfiguration = e.Configuration;
                    }

                    CompareConfigurations(currentRecorder, oldConfiguration, (PecFastTrendingConfiguration)e.Configuration);

                    // Clearing the flag re-enables cyclic reads in AutoReadTrendRecConfigThread
                    // and GetCyclicTrendRecCollectionResponse.
                    _settingConfigurationPending = false;
                });
            };

            // With an undefined connection status, no initial listing is requested and no poll
            // thread is started. GetRecorders then keeps returning an empty collection.
            if (_pecManager.GetConnectionStatus("M/S") != ConnectionStatus.Undefined)
            {
                // The reply arrives through GetInitialTrendRecCollectionResponse, which replaces
                // the whole collection.
                _blockLister.GetInitialTrendRecCollection(GetInitialTrendRecCollectionResponse);
                StartAutoReadThread();
            }
        }

        /// <summary>
        /// Starts the background thread which cyclically reads the trend recorder configuration.
        /// </summary>
        private void StartAutoReadThread()
        {
            // The culture is copied because the new thread would otherwise start with default
            // cultures. The thread is a background thread, so it does not keep the process alive;
            // its loop ends once _isDisposed is set.
            var autoReadThread = new Thread(AutoReadTrendRecConfigThread)
            {
                // Set the current culture for this new thread.
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture,
                Name = "AutoReadTrendRecConfig " + _pecManager.GetConfiguration().DeviceAddress,
                Priority = ThreadPriority.BelowNormal,
                IsBackground = true
            };
            autoReadThread.Start();
        }

        /// <summary>
        /// Gets the list of data point groups representing <see cref="FastTrendingConfiguration">
        /// data point groups</see>.
        /// </summary> 
        /// <returns>List of <see cref="FastTrendingRecorderCollection">data point groups</see>.</returns>
        public override FastTrendingRecorderCollection GetRecorders()
        {
            // With an undefined connection there is no device to ask, so any recorders held from
            // earlier are dropped before the base result is returned.
            if (_pecManager.GetConnectionStatus("M/S") == ConnectionStatus.Undefined)
            {
                lock (Recorders)
                {
                    Recorders.Clear();
                }

                return base.GetRecorders();
            }

            // Only eg. DNA devices need this. However, if we update a field device by an application build the new DNA DLL will be loaded
            // as new service for the updated field device leading to this if-staement isn't working correctly and the recorders aren't found. Therefore
            // we have to ignore this if-statement for field devices as well.
            // BUT: The trend recorders are added to the field devices... For DNA devices this functionality is deactivated in PEC Motion because
            // DNA devices don't support trend recorders up to now.
            if (!_recordersRetrieved)
            {
                // This is a synchronous listing. A null result, for example when the device does
                // not answer, leaves the current collection untouched and _recordersRetrieved
                // false, so the next call tries again.
                var recorders = _blockLister.GetTrendRecCollection();

                if (recorders != null)
                {
                    OverwriteRecorders(recorders);
                }
            }

            return base.GetRecorders();
        }

        /// <summary>
        /// Gets the complete list of data points which can be recorded.
        /// </summary>
        /// <returns>
        /// The list of data points which can be recorded.
        /// </returns>
        public override IDataPointGroup GetRecordableItems()
        {
            // Only data points whose data type has a fixed size are offered for recording.
            Func<IDataPointDescriptor, bool> filter = descriptor =>
                                                           descriptor.DataType.HasFixedSize();

            // The filter is applied over the Simulink root group of the device's data provider, so
            // only points under that group are candidates.
            return new FilteredDataPointGroup(((PecDataProvider)_pecManager.DataProvider).SimulinkRootGroup, filter);
        }

        /// <summary>
        /// Executes the given action only if the instance is not disposed.
        /// </summary>
        /// <param name="specificAction">The action to execute.</param>
        private void DoWhenNotDisposed(Action specificAction)
        {
            // The lock is held while the action runs. DisposeManagedResources takes the same lock,
            // so it waits until a running action finishes, and an action that starts after
            // disposal is skipped.
            lock (_disposedLock)
            {
                if (IsDisposed)
                {
                    return;
                }

                specificAction();
            }
        }

        #region SetConfigStuff
        /// <summary>
        /// Sets a recorder configuration.
        /// </summary>
        /// <param name="configuration">
        /// The recorder configuration to set.
        /// </param>
        /// <param name="callback">
        /// The status handler to call after processing the configuration.
        /// </param>
        public override void SetConfiguration(IFastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            
            // Raised before the request is sent, so that a cyclic read finishing in between does
            // not overwrite the recorder with the device's pre-write state.
            _settingConfigurationPending = true;

            lock (Recorders)
            {
                // The recorder is fetched by the configuration's RecorderId under the collection
                // lock; the setter then sends the request and reports to callback asynchronously.
                _configSetter.SetConfiguration((PecFastTrendingRecorder)Recorders[configuration.RecorderId], (FastTrendingConfiguration)configuration, callback);
            }
        }

        /// <summary>
        /// Compares the configurations of trend recorders.
        /// </summary>
        /// <param name="currentRecorder">The trend recorder that is modified.</param>
        /// <param name="oldConfiguration">The current configuration of the trert recorder.</param>
        /// <param name="newConfiguration">The new configuration of the trend recorder.</param>
        private void CompareConfigurations(PecFastTrendingRecorder currentRecorder, PecFastTrendingConfiguration oldConfiguration, PecFastTrendingConfiguration newConfiguration)
        {
            // Only a difference in the recorded items sets itemsChanged. A change that leaves the
            // items alike, such as a new sampling interval, still raises the event, but with
            // itemsChanged false.
            var itemsChanged = !oldConfiguration.IsEqualItems(newConfiguration);

            OnConfigurationChanged(currentRecorder, itemsChanged);
        }
        #endregion

        #region AutoReadTrendRecConfig
        /// <summary>
        /// Refreshes the trend recorder collection.
        /// </summary>
        private void AutoReadTrendRecConfigThread()
        {
            // Counts poll cycles during which a configuration write has stayed pending.
            var counter = 0;
            // The clearing delegate is created once, on the first disconnected cycle, and then
            // reused on every later one.
            Action action = null;

            while (!_isDisposed)
            {
                try
                {
                    Thread.Sleep(ThreadIntervalInMiliseconds);

                    // Any state other than Connected clears the local recorders and skips reading.
                    // When the link returns, GetRecorders or the next cyclic read fills the
                    // collection again.
                    if (_pecManager.GetConnectionStatus("M/S") != ConnectionStatus.Connected)
                    {
                        if (action == null)
                        {
                            action = delegate
                            {
                                lock (Recorders)
                                {
                                    Recorders.Clear();
                                    _recordersRetrieved = false;
                                }
                            };
                        }

                        DoWhenNotDisposed(action);

                        continue;
                    }

                    if (_settingConfigurationPending)
                    {
                        // A write that is not acknowledged within five cycles stops blocking
                        // reads. For example, counter reaches 5 on the fifth pending cycle, the
                        // flag is cleared, and reading resumes in that same cycle.
                        if (++counter > 4)
                        {
                            counter = 0;
                            _settingConfigurationPending = false;
                        }
                    }
                    else
                    {
                        counter = 0;
                    }

                    if (!_settingConfigurationPending)
                    {
                        // The reply is handled asynchronously by
                        // GetCyclicTrendRecCollectionResponse; this call does not wait for it.
                        _blockLister.GetTrendRecCollection(GetCyclicTrendRecCollectionResponse);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and the loop continues, so one failed cycle does not
                    // end polling.
                    CTLog.Instance.Log(DeviceId, ex);
                }
            }
        }

        /// <summary>
        /// Callback method because blocks are read during intialization.
        /// </summary>
        /// <param name="recorders">List of available trend recorders.</param>
        private void GetInitialTrendRecCollectionResponse(FastTrendingRecorderCollection recorders)
        {
            if (recorders == null)
            {
                throw new ArgumentNullException("recorders");
            }

            // The initial reply replaces everything held so far, including recorders added by an
            // earlier GetRecorders call.
            OverwriteRecorders(recorders);
        }

        /// <summary>
        /// Overwrites the common collection of trend recorders.
        /// </summary>
        /// <param name="recorders">List of available trend recorders.</param>
        private void OverwriteRecorders(IEnumerable<IFastTrendingRecorder> recorders)
        {
            // The locks are taken in the order Recorders, then _hasMoreCurrentConfiguration, the
            // same order as in GetCyclicTrendRecCollectionResponse; keeping that order avoids a
            // deadlock between the two.
            lock (Recorders)
            {
                Recorders.Clear();

                Recorders.AddRange(recorders);

                lock (_hasMoreCurrentConfiguration)
                {
                    // Every recorder in the new list starts with its flag false, so the next
                    // differing cyclic read is adopted as a real change.
                    _hasMoreCurrentConfiguration.Clear();
                    foreach (var recorder in recorders)
                    {
                        _hasMoreCurrentConfiguration[recorder.RecorderId] = false;
                    }
                }

                _recordersRetrieved = true;
            }
        }

        /// <summary>
        /// Callback-method because blocks are read cyclic.
        /// </summary>
        /// <param name="recorders">List of available trend recorders.</param>
        private void GetCyclicTrendRecCollectionResponse(FastTrendingRecorderCollection recorders)
        {
            if (recorders == null)
            {
                throw new ArgumentNullException("recorders");
            }

            // A reply that arrives while a write is pending is dropped entirely, since it may show
            // the device halfway through the change.
            if (_settingConfigurationPending)
            {
                return;
            }

            DoWhenNotDisposed(delegate
            {
                // Recorders missing from the reply are not removed here; only new ids are added
                // and existing ones compared.
                foreach (PecFastTrendingRecorder recorder in recorders) // read recorders
                {
                    PecFastTrendingRecorder currentRecorder;
                    lock (Recorders)
                    {
                        var id = recorder.RecorderId;
                        if (!Recorders.Contains(id))
                        {
                            // add new recorders
                            _recordersRetrieved = true;
                            // A newly seen recorder is only added; no change event is raised for
                            // it in this cycle.
                            Recorders.Add(recorder);

                            lock (_hasMoreCurrentConfiguration)
                            {
                                _hasMoreCurrentConfiguration[id] = false;
                            }
                            
                            continue;
                        }

                        currentRecorder = (PecFastTrendingRecorder)Recorders[recorder.RecorderId];
                    }

                    // Both sides are cloned so that the comparison below works on snapshots and
                    // not on live objects.
                    PecFastTrendingConfiguration oldConfiguration = (PecFastTrendingConfiguration)currentRecorder.GetCurrentConfigurationClone();
                    PecFastTrendingConfiguration newConfiguration = (PecFastTrendingConfiguration)recorder.GetCurrentConfigurationClone();

                    // If not all configuration parts (e.g. SamplingInterval, ItemCollection) are set in one cycle 
                    // via AWin the detection of configuration changes may be very messy. This has to be prevented
                    // by using the hasMoreCurrentConfig flag.
                    lock (_hasMoreCurrentConfiguration)
                    {
                        // A match means the device now shows what is held locally, so any pending
                        // "newer local config" mark is cleared.
                        if (oldConfiguration.IsEqual(newConfiguration))
                        {
                            _hasMoreCurrentConfiguration[currentRecorder.RecorderId] = false;
                            continue;
                        }

                        // The device still differs from a configuration just written by this
                        // service, so its older state is ignored until a read matches.
                        if (_hasMoreCurrentConfiguration[currentRecorder.RecorderId])
                        {
                            continue;
                        }

                        // Any other difference came from outside this service and is adopted, then
                        // reported below.
                        currentRecorder.ActualConfiguration = newConfiguration;
                    }

                    CompareConfigurations(currentRecorder, oldConfiguration, newConfiguration);
                }
            });
        }

        private void OnConfigurationChanged(PecFastTrendingRecorder recorder, bool itemsChanged)
        {
            // The event carries a fresh clone of the recorder's now-current configuration, not the
            // object held by the recorder.
            RaiseConfigurationChangeEvent(new FastTrendingConfigurationEventArgs(recorder, recorder.GetCurrentConfigurationClone(), itemsChanged));
        }
        #endregion

        /// <summary>
        /// Disposes managed resources if necessary.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            // Set before taking the lock, so the poll loop stops at its next check even while the
            // lock is still held by a running reply handler.
            _isDisposed = true;

            lock (_disposedLock)
            {
                // Recorders are disposed and removed only when IsDisposing is true, and only after
                // any action running inside DoWhenNotDisposed has released _disposedLock.
                if (!IsDisposing)
                {
                    return;
                }

                lock (Recorders)
                {
                    foreach (var recorder in Recorders)
                    {
                        ((PecFastTrendingRecorder)recorder).Dispose();
                    }

                    Recorders.Clear();
                }
            }
        }

        #region Nested Classes
        /// <summary>
        /// Grabs a list of recorder blocks from the device via webservice.
        /// </summary>
        private class TrendRecBlockLister
        {
            private readonly PecSoapTrending _pecSoapTrending;
            private readonly PecManager _deviceManager;

            private Action<FastTrendingRecorderCollection> _getTrendRecCollectionCallback;
            private Action<FastTrendingRecorderCollection> _getInitialTrendRecCollectionCallback;

            /// <summary>
            /// Passed to every ListAllTrendingRecorderBlocks call. It is true unless a manager is
            /// given, in which case it takes the manager's IsProductionEnvironment value.
            /// </summary>
            private readonly bool _useSaveMode = true;
            /// <summary>
            /// Counts connection events since the last request or reply; it limits how often
            /// OnPecSoapConnectionEvent repeats the listing.
            /// </summary>
            private int _requestFaileCounter;

            /// <summary>
            /// This handler reads _getTrendRecCollectionCallback at the time the reply arrives, so
            /// a later GetTrendRecCollection call redirects replies to requests that are still in
            /// flight.
            /// </summary>
            private readonly ListAllTrendingRecorderBlocksAnswerCallbackHandler _listAllCallback;

            public TrendRecBlockLister(PecManager manager, PecSoapTrending pecSoapTrending)
            {
                var deviceManager = manager;
                _deviceManager = manager;

                if (deviceManager != null)
                {
                    _useSaveMode = deviceManager.GetConfiguration().IsProductionEnvironment;
                }

                _pecSoapTrending = pecSoapTrending;

                _listAllCallback = delegate(TrendRec[] trendingRecorders)
                {
                    DoSthCommon(trendingRecorders, _getTrendRecCollectionCallback);
                };
            }

            public void GetInitialTrendRecCollection(Action<FastTrendingRecorderCollection> callback)
            {
                _requestFaileCounter = 0;
                _getInitialTrendRecCollectionCallback = callback;
                // Both callback fields point at the initial callback, so a retry sent through
                // _listAllCallback after a connection event still reaches the initial handler.
                _getTrendRecCollectionCallback = callback;

                // The connection event handler stays subscribed until DoSthCommon receives a reply
                // or the retry limit is reached.
                _pecSoapTrending.PecSoapConnectionEvent += OnPecSoapConnectionEvent;
                var getInitialTrendRecCallback = new ListAllTrendingRecorderBlocksAnswerCallbackHandler(delegate(TrendRec[] trendingRecorders)
                {
                    DoSthCommon(trendingRecorders, _getInitialTrendRecCollectionCallback);
                });
                _pecSoapTrending.ListAllTrendingRecorderBlocks(getInitialTrendRecCallback, _useSaveMode);
            }

            private void DoSthCommon(IEnumerable<TrendRec> trendingRecorders, Action<FastTrendingRecorderCollection> callback)
            {
                // Unsubscribing and resetting the counter come before the null check, so even a
                // null reply stops retries before the exception is thrown.
                _pecSoapTrending.PecSoapConnectionEvent -= OnPecSoapConnectionEvent;
                _requestFaileCounter = 0;

                if (trendingRecorders == null)
                {
                    throw new ArgumentNullException("trendingRecorders");
                }

                var recorders = ConvertToFastTrendingCollection(trendingRecorders);
                // A null callback is allowed; the recorders are then converted and discarded.
                if (callback != null)
                {
                    callback(recorders);
                }
            }

            public void GetTrendRecCollection(Action<FastTrendingRecorderCollection> callback)
            {
                _requestFaileCounter = 0;
                _getTrendRecCollectionCallback = callback;

                _pecSoapTrending.PecSoapConnectionEvent += OnPecSoapConnectionEvent;
                // A repeated call adds the same handler again, since the += is not guarded.
                _pecSoapTrending.ListAllTrendingRecorderBlocks(_listAllCallback, _useSaveMode);
            }

            public IEnumerable<IFastTrendingRecorder> GetTrendRecCollection()
            {
                // This is the blocking variant, with no retry handling; null from the SOAP layer
                // is passed on as null.
                var trecBlocks = _pecSoapTrending.ListAllTrendingRecorderBlocks();

                return trecBlocks != null ? ConvertToFastTrendingCollection(trecBlocks) : null;
            }

            private void OnPecSoapConnectionEvent(object sender, SoapEventArgs e)
            {
                // The post-increment allows two retries. The first event sees 0 and the second
                // sees 1, and both resend the request. The third sees 2, which is more than 1, so
                // the handler unsubscribes instead.
                if (_requestFaileCounter++ > 1)
                {
                    _pecSoapTrending.PecSoapConnectionEvent -= OnPecSoapConnectionEvent;

                    return;
                }

                _pecSoapTrending.ListAllTrendingRecorderBlocks(_listAllCallback, _useSaveMode);
            }

            private DataPointDescriptor GetDescriptor(TrendRecSignalConfig config)
            {
                DataPointDescriptor descriptor;

                try
                {
                    // The descriptor comes from the device's data provider by global id when it is
                    // available.
                    descriptor = (DataPointDescriptor) _deviceManager.DataProvider.GetDescriptor((int) config.uiGlobalId);
                }
                catch (DeviceNotInitializedException)
                {
                    // If the device is not initialised yet, a descriptor is built from the signal
                    // config itself, named after the numeric id and typed through EnumUtil.
                    descriptor = new DataPointDescriptor((int)config.uiGlobalId)
                    {
                        DataType = EnumUtil.ConvertToCTEnum(config.eDataTypeId),
                        Name = config.uiGlobalId.ToString()
                    };
                }
                catch (InvalidDataPointException ex)
                {
                    // An unknown id is logged and then replaced by a descriptor built the same way
                    // as in the branch above.
                    InvalidDataPointLogger.LogInvalidDataPoint((int) config.uiGlobalId, ex);

                    descriptor = new DataPointDescriptor((int) config.uiGlobalId)
                    {
                        DataType = EnumUtil.ConvertToCTEnum(config.eDataTypeId),
                        Name = config.uiGlobalId.ToString()
                    };
                }

                return descriptor;
            }

            private FastTrendingRecorderCollection ConvertToFastTrendingCollection(IEnumerable<TrendRec> trendingRecorders)
            {
                FastTrendingRecorderCollection recorders = new FastTrendingRecorderCollection();

                foreach (TrendRec record in trendingRecorders)
                {
                    // The duration in seconds is half the total samples times the sample time in
                    // milliseconds, divided by 1000, all in integer arithmetic. For example, 20000
                    // samples at 1 ms give 10000 * 1 / 1000 = 10 s.
                    PecFastTrendingStaticConfiguration trendRecorderStaticConfiguration = new PecFastTrendingStaticConfiguration(record.StaticConfig.sRecorderName,
                                                                                             (int)record.StaticConfig.uiRecorderSampleTime, // in ms
                                                                                             (int)(record.StaticConfig.uiTotalSamples / 2 * record.StaticConfig.uiRecorderSampleTime / 1000), // in seconds
                                                                                             (int)record.StaticConfig.uiMaxNumInputs);

                    // This instance only owns the configuration built next; the recorder added to
                    // the result is a separate instance created further down.
                    PecFastTrendingRecorder trendRecorder = new PecFastTrendingRecorder(_deviceManager, (int)record.StaticConfig.uiRecorderId, trendRecorderStaticConfiguration);

                    var trendRecorderConfig = new PecFastTrendingConfiguration(trendRecorder)
                    {
                        MaxLogSize = (int)(record.StaticConfig.uiTotalSamples / 2)
                    };

                    if (record.SignalConfig != null)
                    {
                        // Null and disabled signal entries are skipped, so RecordedDataPoints
                        // holds only enabled channels, each indexed by its device channel number.
                        foreach (TrendRecSignalConfig trendRecSignalConfig in record.SignalConfig.Where(trsc => trsc != null && trsc.bEnabled))
                        {
                            DataPointDescriptor descriptor = GetDescriptor(trendRecSignalConfig);

                            ListedDataPoint listedDataPoint = new ListedDataPoint
                            {
                                Index = (int)trendRecSignalConfig.uiChannel,
                                MonitoredDataPoint = descriptor
                            };
                            trendRecorderConfig.RecordedDataPoints.Add(listedDataPoint);
                        }
                    }

                    trendRecorderConfig.LogSize = (int)record.SampleConfig.uiNumSamples;
                    // The sampling interval in ms is the decimation factor times the base sample
                    // time. For example, uiNumDec 5 at 2 ms gives 10 ms.
                    trendRecorderConfig.SamplingInterval = (int)(record.SampleConfig.uiNumDec * record.StaticConfig.uiRecorderSampleTime);
                    // The refresh interval in seconds is samples times decimation times sample
                    // time, divided by 1000. For example, 1000 * 5 * 2 / 1000 = 10 s. The product
                    // is formed in uint before the cast to ulong.
                    trendRecorderConfig.RefreshInterval = (int)((ulong)(record.SampleConfig.uiNumSamples * record.SampleConfig.uiNumDec * record.StaticConfig.uiRecorderSampleTime) / 1000);

                    var recorder = new PecFastTrendingRecorder(_deviceManager, (int)record.StaticConfig.uiRecorderId, trendRecorderConfig, trendRecorderStaticConfiguration) { MaxBufferSize = (int)record.StaticConfig.uiTotalSamples / 2 };
                    recorders.Add(recorder);
                }

                return recorders;
            }
        }

        /// <summary>
        /// Sets the configuration of the recording blocks via a webservice.
        /// </summary>
        private class TrendRecConfigSetter
        {
            private readonly PecSoapTrending _pecSoapTrending;

            /// <summary>
            /// Called when a new trend recorder configuration is set.
            /// </summary>
            public event EventHandler<NewTrendRecConfigSetEventArgs> NewTrendRecConfigurationSet;

            public TrendRecConfigSetter(PecSoapTrending pecSoapTrending)
            {
                _pecSoapTrending = pecSoapTrending;
            }

            /// <summary>
            /// Converts the configuration to the device format, sends it, and reports the outcome
            /// through callback and, on success, through NewTrendRecConfigurationSet.
            /// </summary>
            public void SetConfiguration(PecFastTrendingRecorder recorder, FastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback)
            {
                if (recorder == null)
                {
                    throw new ArgumentNullException("recorder");
                }

                if (configuration == null)
                {
                    throw new ArgumentNullException("configuration");
                }

                // Each request keeps its own recorder, configuration and status handler, so that requests
                // set before an earlier one is answered are each reported for their own recorder.
                EventHandler<SoapEventArgs> onConnectionEvent = null;
                // The handler passes itself to OnPecSoapConnectionEvent, so that exactly this
                // subscription can be removed again; that is why it is declared before it is
                // assigned.
                onConnectionEvent = (sender, e) => OnPecSoapConnectionEvent(onConnectionEvent, recorder, callback, e);
                // Subscribed before the request is sent, so that a connection event raised during
                // the call is already caught.
                _pecSoapTrending.PecSoapConnectionEvent += onConnectionEvent;

                // These formulas are the inverse of those in ConvertToFastTrendingCollection. For
                // example, a 10 ms interval with a 2 ms minimum gives uiNumDec 5, and a 10 s
                // refresh gives 10 * 1000 / 10 = 1000 samples. Integer division truncates, and a
                // zero SamplingInterval or MinSamplingInterval throws DivideByZeroException.
                var trendRecConfig = new TrendRecConfig
                {
                    SampleConfig = new TrendRecSampleConfig
                    {
                        uiNumDec = (uint)(configuration.SamplingInterval / recorder.MinSamplingInterval),
                        uiNumSamples = (uint)(configuration.RefreshInterval * 1000 / configuration.SamplingInterval)
                    },
                    SignalConfig = CreateSignalConfig(configuration)
                };


                _pecSoapTrending.ConfigureTrendingRecorder((uint)recorder.RecorderId, trendRecConfig,
                    configOk => SetConfigurationResponse(onConnectionEvent, recorder, configuration, callback, configOk));
            }

            /// <summary>
            /// Creates an ITrendRecRestConfigurationSignalConfigShort array with valid data points from a <see cref="FastTrendingConfiguration"/>.
            /// Elements are null if the specific data point wasn't defined in the configuration.
            /// </summary>
            /// <param name="configuration">The source configuration of type <see cref="FastTrendingConfiguration"/>.</param>
            private static TrendRecSignalConfigShort[] CreateSignalConfig(FastTrendingConfiguration configuration)
            {
                // The array has the length of the configuration's list, and each element keeps its
                // list position; a null data point leaves a null element at that position.
                var signalArray = new TrendRecSignalConfigShort[configuration.RecordedDataPoints.Count];

                if (configuration.RecordedDataPoints == null)
                {
                    return signalArray;
                }

                for (int i = 0; i < configuration.RecordedDataPoints.Count; i++)
                {
                    if (configuration.RecordedDataPoints[i] != null)
                    {
                        signalArray[i] = new TrendRecSignalConfigShort
                        {
                            uiChannel = (uint) configuration.RecordedDataPoints[i].Index,
                            bEnabled = true,
                            uiGlobalId = (uint) configuration.RecordedDataPoints[i].MonitoredDataPoint.DataPointId
                        };
                    }
                }

                return signalArray;
            }

            private void OnPecSoapConnectionEvent(EventHandler<SoapEventArgs> onConnectionEvent, PecFastTrendingRecorder recorder, FastTrendingConfigurationStatusHandler callback, SoapEventArgs e)
            {
                // Every connection event ends this request's subscription, whatever its status.
                _pecSoapTrending.PecSoapConnectionEvent -= onConnectionEvent;

                // An Ok status reports nothing and is treated as no failure. Any other status
                // reports Failure, unless no status handler was given.
                if (e.StatusCode == DeviceStatusCode.Ok || callback == null)
                {
                    return;
                }

                Signal(recorder, callback, DataRequestStatus.Failure);
            }

            private void OnNewTrendRecConfigurationSet(NewTrendRecConfigSetEventArgs e)
            {
                EventHandler<NewTrendRecConfigSetEventArgs> handler = NewTrendRecConfigurationSet;
                if (handler != null)
                {
                    handler(this, e);
                }
            }

            private void SetConfigurationResponse(EventHandler<SoapEventArgs> onConnectionEvent, PecFastTrendingRecorder recorder, IFastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback, bool configOk)
            {
                // The connection handler is removed once the device answers, so a later connection
                // event does not report a failure for this finished request.
                _pecSoapTrending.PecSoapConnectionEvent -= onConnectionEvent;

                if (configOk)
                {
                    // The new-configuration event is raised before the status handler runs. The
                    // service has therefore already adopted the configuration and raised its
                    // change event when the caller learns of success.
                    OnNewTrendRecConfigurationSet(new NewTrendRecConfigSetEventArgs { Recorder = recorder, Configuration = configuration });
                }

                if (callback == null)
                {
                    return;
                }

                Signal(recorder, callback, configOk ? DataRequestStatus.Success : DataRequestStatus.Failure);
            }

            private static void Signal(PecFastTrendingRecorder recorder, FastTrendingConfigurationStatusHandler callback, DataRequestStatus status)
            {
                // The result pairs the recorder instance passed to SetConfiguration with the
                // status; no configuration is included.
                callback(new ConfigurationRequestResult(recorder, status));
            }
        }

        /// <summary>
        /// Arguments used in <see cref="TrendRecConfigSetter.NewTrendRecConfigurationSet"/>.
        /// </summary>
        private class NewTrendRecConfigSetEventArgs : EventArgs
        {
            /// <summary>
            /// This is the recorder instance passed to SetConfiguration. The service's handler
            /// looks up the current instance by this recorder's id.
            /// </summary>
            public IFastTrendingRecorder Recorder { get; set; }
            /// <summary>
            /// This is the configuration sent to the device, which the service adopts as the
            /// recorder's actual configuration.
            /// </summary>
            public IFastTrendingConfiguration Configuration { get; set; }
        }
        #endregion
    }
}
