/*
 * Lists the controller's trend recorders, sends a configuration to one recorder, and reads one
 * buffer of recorded data. Each request runs either as an event-driven asynchronous SOAP call or,
 * in safe mode, as a blocking call on a worker thread. Both read paths pass the returned record to
 * CovertTrendingRecorderData. That method walks the interleaved sample bytes signal by signal and
 * builds one data-point log per usable signal, taking each signal's descriptor from
 * CreateDataPointLog. After every answer the connection state is reported as Normal or
 * PluginFailure, and the caller's callback receives the result, or nulls if the call failed.
 */
using System;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Devices.AC800Pec.Net.PecTime;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// This class contains all SOAP connection methods needed for communicating
    /// with the PEC where dealing with request of a datalog.
    /// </summary>
    internal class PecSoapTrending : PecSoapBase
    {
        /// <summary>
        /// Width in bytes of one sample slot and of one timestamp. The sample buffer is read in
        /// rows of SignalConfig.Length slots, one row per timestamp, so both offsets and strides
        /// are multiples of this value.
        /// </summary>
        private const int EntrySize = 8;

        /// <summary>
        /// Instanziates and initializes the soap trending object.
        /// </summary>
        public PecSoapTrending(PecManager pecManager, PecSoapExceptionCheckNonStatic exceptionChecker) : base(pecManager, exceptionChecker) { }

        /// <summary>
        /// Lists all registered trending recorders in a asynchronous way by using
        /// callback methods to inform callers about finished recorder communication.
        /// </summary>
        /// <param name="saveMode">True if the operation should be executed in another worker thread.</param>
        public void ListAllTrendingRecorderBlocks(ListAllTrendingRecorderBlocksAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            // Safe mode does the blocking call on a worker thread. Otherwise the completion event
            // of the SOAP client delivers the answer.
            if (saveMode)
            {
                StartNewListTrendRecsThread(callbackHandler);
            }
            else
            {
                ExecuteSoap(pecSoap =>
                {
                    // The completion handler is attached before ListTrendRecsAsync starts, so the
                    // answer always finds a subscriber.
                    pecSoap.ListTrendRecsCompleted += (sender, e) =>
                    {
                        CheckForErrors(e, () =>
                        {
                            // A null list counts as a plugin failure, and the callback is not
                            // invoked in that case.
                            if (e.Result == null)
                            {
                                OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                            }
                            else
                            {
                                OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                // The connection state is reported before the callback runs, so
                                // the callback already sees the Normal state.
                                callbackHandler?.Invoke(e.Result);
                            }
                        });
                    };
                    // The callback handler is passed as the user state object of the asynchronous
                    // call.
                    pecSoap.ListTrendRecsAsync(callbackHandler);
                });
            }
        }

        /// <summary>
        /// Lists all trending recorder blocks. Requests all Trending Recorders configured in the PEC.
        /// </summary>
        /// <returns>Array of trending recorders.</returns>
        public TrendRec[] ListAllTrendingRecorderBlocks()
        {
            // Blocking variant. The list comes back through ExecuteSoap as the return value of the
            // lambda.
            return ExecuteSoap(pecSoap =>
            {
                try
                {
                    return pecSoap.ListTrendRecs();
                }
                catch (Exception ex)
                {
                    // Any exception from the SOAP call is passed to the connection error analysis
                    // and turned into a null result, so callers must check for null.
                    AnalyzeError(ex);
                    return null;
                }
            });
        }

        /// <summary>
        /// This method reads the data of a defined trending recorder in an asynchronous way.
        /// After the request has been performed, a given callback method will be called from
        /// which the trending recorder data can be received.
        /// </summary>
        /// <param name="uiRecorderId">ID of the requested trending recorder.</param>
        /// <param name="uiBuffer">The buffer number wich should be readed from the recorder.</param>
        /// <param name="callbackHandler">An object implementing the callback routines.</param>
        /// <param name="saveMode">True if the request should be performed in an separate
        /// working thread</param>
        public void ReadTrendingRecorderData(uint uiRecorderId, uint uiBuffer, ReadTrendingRecorderDataAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                // The recorder id, buffer number and callback are bundled into one request object,
                // which the worker thread reads later.
                StartNewTrendRecDataThread(new TrendRecDataReadRequest(callbackHandler, uiRecorderId, uiBuffer));
            }
            else
            {
                ExecuteSoap(pecSoap =>
                {
                    pecSoap.ReadTrendRecCompleted += (sender, e) =>
                    {
                        // In each of the four branches the callback is invoked exactly once, if it
                        // is set, so a caller waiting for it is released whatever the outcome.
                        // Failures pass null for the buffer number, the sample configuration and
                        // the logs.
                        if (e.Error != null)
                        {
                            // Check for connection errors
                            AnalyzeError(e.Error);
                            // AnalyzeError runs first, so any state change it causes is already in
                            // place when the callback runs.
                            callbackHandler?.Invoke(null, null, null);
                        }
                        else if (e.Cancelled)
                        {
                            // The soap request timeouted and will therefore be terminated
                            callbackHandler?.Invoke(null, null, null);
                            // A timed-out call gives the callback nulls first and only then
                            // reports PluginFailure.
                            OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                        }
                        else if (e.Result == null)
                        {
                            callbackHandler?.Invoke(null, null, null);
                            OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                        }
                        else
                        {
                            // Normal is reported before the conversion runs, so it is reported
                            // even if decoding the samples throws.
                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                            TrendRecRecord recorderData = e.Result;
                            LogCollection logs = CovertTrendingRecorderData(recorderData);
                            // The buffer number and sample configuration come back unchanged from
                            // the record, next to the decoded logs.
                            callbackHandler?.Invoke(recorderData.BufferNumber, recorderData.SampleConfig, logs);
                        }
                    };
                    pecSoap.ReadTrendRecAsync(uiRecorderId, uiBuffer, callbackHandler);
                });
            }
        }

        /// <summary>
        /// Converts the given trending recorder data in CTLogs.
        /// </summary>
        /// <param name="recorderData">Trending recorder data with timestamps.</param>
        /// <returns>A list of CT logs which contains all datalogs.</returns>
        private LogCollection CovertTrendingRecorderData(TrendRecRecord recorderData)
        {
            // Builds one log per enabled signal whose data type is supported. A signal that is
            // skipped adds no entry, so logs may hold fewer entries than SignalConfig.
            LogCollection logs = new LogCollection();

            for (int signalNumber = 0; signalNumber < recorderData.SignalConfig.Length; signalNumber++)
            {
                // A signal that is disabled, or that reports a data type size of zero, is left out
                // and produces no log.
                if (recorderData.SignalConfig[signalNumber].bEnabled && recorderData.SignalConfig[signalNumber].uiDataTypeSize != 0) // bugfix if error with this signal.
                {
                    switch (recorderData.SignalConfig[signalNumber].eDataTypeId)
                    {
                        // The zero value of the data type enum is skipped silently, without a log
                        // and without an error message.
                        case default(DataTypes):
                            break;

                        case DataTypes.SoapDtBoolean:
                            {
                                // Every supported type case below follows the same pattern. Create
                                // the log, step through the rows of this signal's slot, decode the
                                // sample and its timestamp, then add the finished log.
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                // LogIndex is the position of the signal in SignalConfig, not its
                                // channel or global id.
                                log.LogIndex = signalNumber;
                                // The first sample of the signal sits at its channel's slot in row
                                // 0. For example, with 3 signals and uiChannel 1, reading starts
                                // at byte 8 and then goes on to 32, 56 and so on.
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                // The number of rows comes only from the length of Samples. Row n
                                // uses the timestamp at byte n*8 of Timestamps.
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // Only the first byte of the slot is read. Any nonzero value
                                    // gives true.
                                    bool sample = Convert.ToBoolean(recorderData.Samples[sampleNumber]);
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        // The 8 timestamp bytes are copied in reverse order. For
                                        // example, wire bytes b0..b7 become b7..b0, the order that
                                        // BitConverter expects on a little-endian machine.
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    // The timestamp is an 8-byte floating-point value in the
                                    // controller's own time format. PecDateTimeConverter turns it
                                    // into local time.
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    // Steps forward by one full row, which is one slot per
                                    // configured signal, disabled signals included, to reach the
                                    // same channel's slot at the next timestamp.
                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    // Timestamps are packed one per row without gaps, so they
                                    // advance by a single entry.
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtInt8:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // The first byte of the slot is read as a signed value. For
                                    // example, 0xFF becomes -1.
                                    sbyte sample = (sbyte)(recorderData.Samples[sampleNumber]);
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtUnsignedInt8:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // The first byte of the slot is taken as it is, giving a value
                                    // from 0 to 255.
                                    byte sample = (recorderData.Samples[sampleNumber]);
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtInt16:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // The two leading bytes of the slot are read most significant
                                    // first. For example, 0x01 0x02 gives 258, and 0xFF 0xFE gives
                                    // -2 after the cast to short.
                                    short sample = (short)((recorderData.Samples[sampleNumber] << 8) + recorderData.Samples[sampleNumber + 1]);
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtUnsignedInt16:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // The same big-endian assembly as for the signed 16-bit case,
                                    // without the sign. For example, 0xFF 0xFE gives 65534.
                                    ushort sample = (ushort)(((recorderData.Samples[sampleNumber] << 8) + recorderData.Samples[sampleNumber + 1]));
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtInt32:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // The four leading bytes of the slot are combined most
                                    // significant first. For example, 0x00 0x00 0x01 0x00 gives
                                    // 256.
                                    int sample = (int)(((recorderData.Samples[sampleNumber] << 24) + (recorderData.Samples[sampleNumber + 1] << 16) + (recorderData.Samples[sampleNumber + 2] << 8) + recorderData.Samples[sampleNumber + 3]));
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtUnsignedInt32:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // The big-endian sum is built as an int and then reinterpreted
                                    // as uint. For example, 0xFF 0xFF 0xFF 0xFF makes the int -1,
                                    // which becomes 4294967295.
                                    uint sample = (uint)(((recorderData.Samples[sampleNumber] << 24) + (recorderData.Samples[sampleNumber + 1] << 16) + (recorderData.Samples[sampleNumber + 2] << 8) + recorderData.Samples[sampleNumber + 3]));
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtSingle:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    // The buffer has room for 8 bytes, but only the first 4 are
                                    // filled and read by ToSingle.
                                    byte[] samples = new byte[EntrySize];
                                    for (int i = 0; i < 4; i++)
                                    {
                                        // The four leading bytes of the slot are copied in reverse
                                        // order, turning the big-endian float into the host byte
                                        // order, just as the timestamps are handled.
                                        samples[i] = recorderData.Samples[sampleNumber + (3 - i)];
                                    }
                                    float sample = BitConverter.ToSingle(samples, 0);
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        case DataTypes.SoapDtDouble:
                            {
                                IDataPointLog log = CreateDataPointLog(recorderData, signalNumber);

                                log.LogIndex = signalNumber;
                                int sampleNumber = (int)recorderData.SignalConfig[signalNumber].uiChannel * EntrySize;
                                int timestampNumber = 0;
                                while (sampleNumber < recorderData.Samples.Length)
                                {
                                    byte[] samples = new byte[EntrySize];
                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        // All 8 bytes of the slot are reversed, the same way as
                                        // the timestamp, to decode a double.
                                        samples[i] = recorderData.Samples[sampleNumber + (EntrySize - 1 - i)];
                                    }
                                    double sample = BitConverter.ToDouble(samples, 0);
                                    byte[] timestamp = new byte[EntrySize];

                                    for (int i = 0; i < EntrySize; i++)
                                    {
                                        timestamp[i] = recorderData.Timestamps[timestampNumber + (EntrySize - 1 - i)];
                                    }
                                    double value = BitConverter.ToDouble(timestamp, 0);

                                    DateTime pecDateTime = PecDateTimeConverter.PecTimestampToLocalTime(value);

                                    DataPointValueItem logItem = new DataPointValueItem(sample, pecDateTime);
                                    log.AddItem(logItem);

                                    sampleNumber += (EntrySize * recorderData.SignalConfig.Length);
                                    timestampNumber += (EntrySize);
                                }

                                logs.Add(log);
                            }
                            break;

                        default:
                            // A signal of an unknown type is logged as an error that names the
                            // type id. It produces no log, and the remaining signals are still
                            // processed.
                            String msg = Strings.UnsupportedSOAPDataTypeReceived;
                            msg = string.Format(msg, recorderData.SignalConfig[signalNumber].eDataTypeId);
                            CTLog.Instance.Log(msg, System.Diagnostics.TraceEventType.Error);
                            break;
                    }
                }
            }
            return logs;
        }

        /// <summary>
        /// This method creates the data log template.
        /// </summary>
        /// <param name="recorderData">Data recorder config.</param>
        /// <param name="i">Number of the signal.</param>
        private IDataPointLog CreateDataPointLog(TrendRecRecord recorderData, int i)
        {
            DataPointDescriptor dataPointDescriptor;
            // The signal's global id is used both as the key for the descriptor lookup and as the
            // index of a new descriptor.
            int index = (int)recorderData.SignalConfig[i].uiGlobalId;
            try
            {
                // The descriptor comes from the data provider of the manager, so a known signal
                // keeps its configured name and type.
                dataPointDescriptor = (DataPointDescriptor)PecManager.DataProvider.GetDescriptor(index);
            }
            catch (DeviceNotInitializedException)
            {
                // If the device is not initialized, a minimal descriptor is built from the record.
                // Its name is the global id written as a number.
                dataPointDescriptor = new DataPointDescriptor(index);
                dataPointDescriptor.DataType = EnumUtil.ConvertToCTEnum(recorderData.SignalConfig[i].eDataTypeId);
                dataPointDescriptor.Name = recorderData.SignalConfig[i].uiGlobalId.ToString();
            }
            catch
            {
                // Any other failure, including a failed cast to DataPointDescriptor, falls back to
                // the same minimal descriptor.
                dataPointDescriptor = new DataPointDescriptor(index);
                dataPointDescriptor.DataType = EnumUtil.ConvertToCTEnum(recorderData.SignalConfig[i].eDataTypeId);
                dataPointDescriptor.Name = recorderData.SignalConfig[i].uiGlobalId.ToString();
            }
            // Every call creates a new data point and an empty log. Callers fill in the samples
            // and LogIndex.
            DataPoint point = new DataPoint(dataPointDescriptor);
            IDataPointLog log = new DataPointLog(point);
            return log;
        }

        /// <summary>
        /// This method configures the given trending recorder.
        /// </summary>
        /// <param name="uiRecorderId">Id of the trending recorder which should be configured.</param>
        /// <param name="config">The trending recorder configuration which should be set.</param>
        /// <param name="callback">Called when the configuration process has finished.</param>
        public void ConfigureTrendingRecorder(uint uiRecorderId, TrendRecConfig config, ConfigureTrendingRecorderAnswerCallbackHandler callback)
        {
            // This request has no safe-mode variant and always runs as an asynchronous SOAP call.
            ExecuteSoap(pecSoap =>
            {
                pecSoap.ConfigureTrendRecCompleted += (sender, e) =>
                {
                    // Without a callback the answer is ignored completely, and the connection
                    // state does not change either.
                    if (callback != null)
                    {
                        if (e.Error != null)
                        {
                            // On an error, AnalyzeError decides on any state change, and the
                            // caller receives false.
                            AnalyzeError(e.Error);
                            callback(false);
                        }
                        else if (e.Cancelled)
                        {
                            // A cancelled call gives false and leaves the connection state as it
                            // was.
                            callback(false);
                        }
                        else
                        {
                            // Only a call that finishes without error and without cancellation
                            // reports Normal and gives true.
                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                            callback(true);
                        }
                    }
                };
                // The completion handler is attached first, and the callback is passed along as
                // the user state object.
                pecSoap.ConfigureTrendRecAsync(uiRecorderId, config, callback);
            });
        }

        /// <summary>
        /// This method starts a thread which requests a list of all available trending
        /// recorders. After finish the list of trending recorders will be send back
        /// to the requester.
        /// </summary>
        /// <param name="callback">Called when the request has finished</param>
        private void StartNewListTrendRecsThread(ListAllTrendingRecorderBlocksAnswerCallbackHandler callback)
        {
            // RunSafeModeThread receives the callback together with the work, and the blocking
            // call runs inside it.
            SoapThreadingHelper.RunSafeModeThread(callback, () =>
            {
                // The failure action is null, so if the call throws, no callback is made on this
                // path.
                RunThreadWithErrorChecking(() =>
                {
                    // A blocking call on the keep-alive SOAP instance, which is acceptable here
                    // because it runs off the calling thread.
                    var list = AsyncKeepAliveSoapInstance.ListTrendRecs();

                    // As in the event-driven variant, a null list reports PluginFailure and does
                    // not call the callback.
                    if (list == null)
                    {
                        OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                    }
                    else
                    {
                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                        // Normal is reported first, and then the list is delivered on the worker
                        // thread.
                        callback(list);
                    }
                }, null);
            });
        }

        /// <summary>
        /// This method starts a thread which requests trendingrecordr data from the PEC.
        /// After finish the data will be converted to a CT log collection and send back
        /// to the requester.
        /// </summary>
        /// <param name="request">Contains all parameter needed for working correctly.</param>
        private void StartNewTrendRecDataThread(TrendRecDataReadRequest request)
        {
            // The callback stored in the request is handed to RunSafeModeThread, and the blocking
            // read runs inside the thread.
            SoapThreadingHelper.RunSafeModeThread(request.Callback, () =>
            {
                RunThreadWithErrorChecking(() =>
                {
                    // A blocking read of one buffer of the given recorder.
                    var recorderData = AsyncKeepAliveSoapInstance.ReadTrendRec(request.RecorderId, request.BufferNumber);

                    if (recorderData == null)
                    {
                        // A null record gives the callback nulls before PluginFailure is reported,
                        // the same order as in the event-driven path.
                        request.Callback(null, null, null);
                        OnPecSoapConnectionStateChanged(DeviceStatusCode.WriteError);
                    }
                    else
                    {
                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                        // Decoding runs on the worker thread, so the callback gets finished logs
                        // and may run off the calling thread.
                        var logs = CovertTrendingRecorderData(recorderData);
                        request.Callback(recorderData.BufferNumber, recorderData.SampleConfig, logs);
                    }
                },
                () =>
                {
                    // If the read throws, this failure action still gives the caller null values,
                    // so a waiting caller is always answered.
                    request.Callback(null, null, null);
                });
            });
        }
    }
}
