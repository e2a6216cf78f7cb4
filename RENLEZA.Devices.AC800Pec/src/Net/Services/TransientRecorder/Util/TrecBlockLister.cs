/*
 * Reads the transient recorder blocks configured on the PEC through the Simulink service handler.
 * Each block becomes a PecRecorder with its static limits, recorded signals, trigger and cancel
 * signals and sampling setup, gathered in a TransientRecorderCollection. Each asynchronous entry
 * point stores the caller's callback and the answer handler to repeat, subscribes to status
 * changes and starts the listing. Status changes before the answer re-issue the request, at most
 * twice. The answer goes through one shared conversion, and the result is passed to the stored
 * callback, while the parameterless overload lists and converts synchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.AC800Pec.Net.Services.Infobuffer;
using RENLEZA.Devices.AC800Pec.Net.Services.Util;
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.Net.Properties;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    /// <summary>
    /// Handles listing of TREC-blocks and converting it to CT.Device.Services.TransientRecords structs.
    /// </summary>
    internal class TrecBlockLister
    {
        /// <summary>
        /// Multiplied by a signal's position plus one to give a non-PSE recorded signal a negative
        /// id: positions 0, 1 and 2 give -1, -2 and -3.
        /// </summary>
        private const int NonPseCode = -1;
        /// <summary>
        /// Non-PSE trigger and cancel signals get minus this value minus their slot, so -100 for
        /// the trigger and -101 for the cancel signal.
        /// </summary>
        private const int IndexStartOffset = 100;

        private readonly SimulinkServiceHandler _simulinkServiceHandler;
        /// <summary>
        /// Decides by recorder name whether a recorder is hidden; its answer is passed to both
        /// PecRecorder instances built per block.
        /// </summary>
        private readonly HiddenTrecsReader _trecsReader;

        // fetching data
        private volatile GetTrecCollectionCallbackHandler _getInitialTrecCollectionCallback;
        /// <summary>
        /// Each asynchronous entry point writes its own callback field, and the matching answer
        /// handler reads it when the listing returns; volatile keeps reads from other threads
        /// current.
        /// </summary>
        private volatile GetTrecCollectionCallbackHandler _getTrecCollectionCallback;

        private readonly IDeviceManager _deviceManager;

        /// <summary>
        /// Counts status changes seen during one listing; it is reset to zero when a listing starts
        /// and when an answer arrives.
        /// </summary>
        private int _requestFaileCounter;
        
        /// <summary>
        /// Delegate for ListAllTransientRecorderBlocksAnswer, created once in the constructor and
        /// reused by every GetTrecCollection(callback) request and by its retries.
        /// </summary>
        private readonly ListAllTransientRecorderBlocksAnswerCallbackHandler _listAllCallback;

        /// <summary>
        /// Answer handler of the listing in progress; the status change handler passes it when
        /// re-issuing the request, so a retry ends in the same answer path as the first try.
        /// </summary>
        private volatile ListAllTransientRecorderBlocksAnswerCallbackHandler _pendingListCallback;

        /// <summary>
        /// Passed to every listing call; it stays true unless the manager is a PecManager, whose
        /// configuration then decides through IsProductionEnvironment.
        /// </summary>
        private readonly bool _useSaveMode = true;
        
        /// <summary>
        /// Creates TrecBlockLister.
        /// </summary>
        /// <param name="manager">The current device manager</param>
        /// <param name="serviceHandler">The simulink service handler for this pec system.</param>
        /// <param name="trecsReader">Used to determine if a transient recorder is considered a hidden TREC.
        /// Hidden recorders cannot be used by clients and are implicitly enabled.</param>
        public TrecBlockLister(IDeviceManager manager, SimulinkServiceHandler serviceHandler, HiddenTrecsReader trecsReader)
        {
            // Only trecsReader is checked here; manager and serviceHandler are stored as given.
            if(trecsReader == null)
            {
                throw new ArgumentNullException("trecsReader");
            }

            _deviceManager = manager;

            var pecManager = manager as PecManager;
            if (pecManager != null)
            {
                _useSaveMode = pecManager.GetConfiguration().IsProductionEnvironment;
            }
          
            _simulinkServiceHandler = serviceHandler;
            _trecsReader = trecsReader;

            _listAllCallback = ListAllTransientRecorderBlocksAnswer;
        }

        /// <summary>
        /// Lists all transient recorder blocks configured for the targeted PEC.
        /// </summary>
        /// <param name="callback">The callback handler used to officially set the TransientRecorderCollection
        /// after the TREC-blocks has been goes through additional enrichment in the calling instance.</param>
        public void GetInitialTrecCollection(GetTrecCollectionCallbackHandler callback)
        {
            // Counter, callback and pending handler are set before subscribing and issuing the
            // call, so a status change or answer that arrives during the call finds them in place.
            _requestFaileCounter = 0;
            _getInitialTrecCollectionCallback = callback;
            _pendingListCallback = ListInitialTransientRecorderBlocksAnswer;
            _simulinkServiceHandler.StatusChange += OnSimulinkServiceHandlerStatusChange;
            ListAllTransientRecorderBlocksAnswerCallbackHandler mLInitialListAllCallback = ListInitialTransientRecorderBlocksAnswer;
            _simulinkServiceHandler.ListAllTransientRecorderBlocks(mLInitialListAllCallback, _useSaveMode);
        }

        /// <summary>
        /// Lists all transient recorder blocks configured for the targeted PEC.
        /// </summary>
        /// <param name="callback">The callback handler used to officially set the TransientRecorderCollection
        /// after the TREC-blocks has been goes through additional enrichment in the calling instance.</param>
        public void GetTrecCollection(GetTrecCollectionCallbackHandler callback)
        {
            // Same setup as the initial listing, but the answer goes through
            // ListAllTransientRecorderBlocksAnswer, which does not catch exceptions.
            _requestFaileCounter = 0;
            _getTrecCollectionCallback = callback;
            _pendingListCallback = _listAllCallback;
            _simulinkServiceHandler.StatusChange += OnSimulinkServiceHandlerStatusChange;

            _simulinkServiceHandler.ListAllTransientRecorderBlocks(_listAllCallback, _useSaveMode);
        }

        /// <summary>
        /// Lists all transient recorder blocks configured for the targeted PEC.
        /// </summary>
        public TransientRecorderCollection GetTrecCollection()
        {
            // Blocking variant; a null answer from the service handler gives null rather than an
            // empty collection, and conversion failures are thrown as InvalidOperationException.
            var trecBlocks = _simulinkServiceHandler.ListAllTransientRecorderBlocks();
            if (trecBlocks != null)
            {
                return ConvertToTrecCollection(trecBlocks);    
            }
            return null;
        }


        /// <summary>
        /// Re-issues the pending listing on any status change, whatever its status code.
        /// Post-increment trace: counter 0 retries and becomes 1, counter 1 retries and becomes 2,
        /// counter 2 is greater than 1 and unsubscribes, so a listing is retried at most twice.
        /// </summary>
        private void OnSimulinkServiceHandlerStatusChange(object sender, DeviceEventArgs e)
        {
            if (_requestFaileCounter++ > 1)
            {
                _simulinkServiceHandler.StatusChange -= OnSimulinkServiceHandlerStatusChange;
            }
            else
            {
                _simulinkServiceHandler.ListAllTransientRecorderBlocks(_pendingListCallback, _useSaveMode);
            }
        }


        /// <summary>
        /// Answer for the initial listing; any exception, including a null answer or an invalid
        /// configuration, is logged and swallowed, and the initial callback is then not called.
        /// </summary>
        private void ListInitialTransientRecorderBlocksAnswer(TransRec[] transientRecorders)
        {
            try
            {
                ListTransientRecorderBlocksAnswer(transientRecorders, _getInitialTrecCollectionCallback);
            }
            catch(Exception ex)
            {
                CTLog.Instance.Log(ex);
            }
        }


        /// <summary>
        /// Unlike the initial path, exceptions from the conversion leave this method.
        /// </summary>
        private void ListAllTransientRecorderBlocksAnswer(TransRec[] transientRecorders)
        {
            ListTransientRecorderBlocksAnswer(transientRecorders, _getTrecCollectionCallback);
        }


        /// <summary>
        /// Unsubscribing and resetting the counter come before the null check, so even a null
        /// answer ends the retries before the ArgumentNullException; with a null callback the built
        /// collection is dropped.
        /// </summary>
        private void ListTransientRecorderBlocksAnswer(IEnumerable<TransRec> transientRecorders, GetTrecCollectionCallbackHandler callback)
        {
            _simulinkServiceHandler.StatusChange -= OnSimulinkServiceHandlerStatusChange;

            _requestFaileCounter = 0;

            if (transientRecorders == null)
            {
                throw new ArgumentNullException("transientRecorders");
            }

            var newCollection = ConvertToTrecCollection(transientRecorders);

            if (callback != null)
            {
                callback(newCollection);
            }
        }

        /// <summary>
        /// Asks the data provider for the descriptor of the signal's global id. If the provider is
        /// not initialized, or the id is invalid (then logged as a warning), it builds a descriptor
        /// under the same id from the signal's own type, name and unit; other exceptions reach the
        /// caller.
        /// </summary>
        private DataPointDescriptor GetDescriptor(TransRecSignalConfig config)
        {
            try
            {
                return (DataPointDescriptor)_deviceManager.DataProvider.GetDescriptor((int)config.uiGlobalId);
            }
            catch (DeviceNotInitializedException)
            {
                return new DataPointDescriptor((int)config.uiGlobalId)
                    {
                        DataType = EnumUtil.ConvertToCTEnum(config.eDataTypeId),
                        Name = config.sName,
                        Unit = config.sUnit
                    };
            }
            catch (InvalidDataPointException ex)
            {
                InvalidDataPointLogger.LogInvalidDataPoint((int)config.uiGlobalId, ex);

                return new DataPointDescriptor((int)config.uiGlobalId)
                    {
                        DataType = EnumUtil.ConvertToCTEnum(config.eDataTypeId),
                        Name = config.sName,
                        Unit = config.sUnit
                    };
            }
        }

        /// <summary>
        /// Any conversion exception is wrapped in InvalidOperationException whose message is the
        /// original message, a period and the resource text for an invalid configuration, with the
        /// original kept as inner exception.
        /// </summary>
        private TransientRecorderCollection ConvertToTrecCollection(IEnumerable<TransRec> transientRecorders)
        {
            try
            {
                return ConvertToTrecCollectionInternal(transientRecorders);
            }
            catch (Exception ex)
            {
                // Throw an exception describing the TREC configuration as invalid.
                throw new InvalidOperationException(string.Format("{0}. {1}", ex.Message,
                                                                  Strings.InvalidTransientRecorderConfiguration), ex);
            }
        }

        private TransientRecorderCollection ConvertToTrecCollectionInternal(IEnumerable<TransRec> transientRecorders)
        {
            var trecs = new TransientRecorderCollection();

            foreach (var rec in transientRecorders)
            {
                // Recorder modes other than standard and configurable keep Unmanaged.
                var mode = ConfigurationMode.Unmanaged;
                var storageMode = rec.StaticConfig.bWriteToFile ? StorageMode.File : StorageMode.Memory;

                switch (rec.StaticConfig.eRecorderMode)
                {
                    case TransRecMode.StandardMode:
                        mode = ConfigurationMode.Cyclic;
                        break;
                    case TransRecMode.ConfigurableMode:
                        mode = ConfigurationMode.Configurable;
                        break;
                }

                // The minimum sampling interval is the recorder's base sample time, while the
                // maximum is fixed at int.MaxValue.
                var staticConfig = new PecTrecStaticConfiguration(rec.StaticConfig.sRecorderName,
                                                                  (int) rec.StaticConfig.uiRecorderSampleTime,
                                                                  int.MaxValue,
                                                                  (int) rec.StaticConfig.uiMaxNumInputs,
                                                                  storageMode,
                                                                  mode);

                // This recorder only serves as the owner given to PecRecorderConfiguration; the
                // collection receives the second recorder built below with the finished
                // configuration.
                var recorder = new PecRecorder(_deviceManager,
                                               (int) rec.StaticConfig.uiRecorderId,
                                               staticConfig,
                                               _trecsReader.IsHiddenTrec(staticConfig.Name));

                var configuration = new PecRecorderConfiguration(recorder, mode);

                if (rec.SignalConfig != null)
                {
                    for (int i = 0; i < rec.SignalConfig.Length; i++)
                    {
                        // Null and disabled entries are skipped; each added data point uses the
                        // device channel as Index, not its position in the array.
                        if (rec.SignalConfig[i] != null && rec.SignalConfig[i].bEnabled)
                        {
                            var recordedDataPoints = configuration.GetRecordedDataPoints();
                            if (!rec.SignalConfig[i].bIsPSEData)
                            {
                                // Non-PSE signals get a negative id derived from their position,
                                // so the entry at i = 4 gets -5.
                                var d = new DataPointDescriptor(NonPseCode*(i + 1))
                                    {
                                        DataType = EnumUtil.ConvertToCTEnum(rec.SignalConfig[i].eDataTypeId),
                                        Name = rec.SignalConfig[i].sName,
                                        Unit = rec.SignalConfig[i].sUnit
                                    };

                                var listedDataPoint = new ListedDataPoint
                                    {
                                        Index = (int) rec.SignalConfig[i].uiChannel,
                                        MonitoredDataPoint = d
                                    };

                                recordedDataPoints.Add(listedDataPoint);
                            }
                            else
                            {
                                // PSE signals are resolved through the data provider by their
                                // global id.
                                var d = GetDescriptor(rec.SignalConfig[i]);

                                var listedDataPoint = new ListedDataPoint
                                    {
                                        Index = (int) rec.SignalConfig[i].uiChannel,
                                        MonitoredDataPoint = d
                                    };

                                recordedDataPoints.Add(listedDataPoint);
                            }
                        }
                    }
                }

                if (rec.TriggerConfig != null)
                {
                    // Slot 0 holds the trigger signal and slot 1 the cancel signal; both slots are
                    // read, so a TriggerConfig with fewer than two entries throws and surfaces as
                    // InvalidOperationException.
                    SetSignal(rec, configuration, 0);
                    SetSignal(rec, configuration, 1);
                }


                configuration.LogSize = rec.SampleConfig.uiNumSamples;
                // Effective interval is decimation times base sample time: uiNumDec 4 and
                // uiRecorderSampleTime 250 give 1000.
                configuration.SamplingInterval = (int) (rec.SampleConfig.uiNumDec*rec.StaticConfig.uiRecorderSampleTime);
                configuration.PreTriggerItemCount = rec.SampleConfig.uiNumPretrig;

                // The recorder added to the collection carries the finished configuration and the
                // block's maximum number of samples.
                var pecRecorder = new PecRecorder(_deviceManager,
                                                  (int) rec.StaticConfig.uiRecorderId,
                                                  staticConfig, configuration,
                                                  _trecsReader.IsHiddenTrec(staticConfig.Name))
                    {MaxNumberOfSamples = (int) rec.StaticConfig.uiMaxNumSamples};
                
                trecs.Add(pecRecorder);

            }
            return trecs;
        }

        /// <summary>
        /// Copies the signal in a TriggerConfig slot to the trigger (0) or cancel (1) signal; a
        /// null slot or an undefined data type leaves the configuration unchanged, and other index
        /// values are ignored.
        /// </summary>
        private void SetSignal(TransRec rec, PecRecorderConfiguration recorderConfig, int index)
        {
            if (rec.TriggerConfig[index] == null)
            {
                return;
            }

            var ctDataPoint = GetSignalInternal(rec.TriggerConfig[index], index);

            if (ctDataPoint == null)
            {
                return;
            }

            switch (index)
            {
                case 0:
                    recorderConfig.TriggerSignalInternal = ctDataPoint;
                    break;
                case 1:
                    recorderConfig.CancelSignalInternal = ctDataPoint;
                    break;
            }
        }

        /// <summary>
        /// An undefined data type means no signal is set and gives null; PSE signals resolve by
        /// global id, others get -100 minus the slot.
        /// </summary>
        private DataPointDescriptor GetSignalInternal(TransRecSignalConfig config, int index)
        {
            if (config.eDataTypeId == DataTypes.SoapDtUndefined)
            {
                return null;
            }

            if (config.bIsPSEData)
            {
                return GetDescriptor(config);
            }

            return new DataPointDescriptor(-IndexStartOffset - index)
                {
                    DataType = EnumUtil.ConvertToCTEnum(config.eDataTypeId),
                    Name = config.sName,
                    Unit = config.sUnit
                };
        }
    }
}
