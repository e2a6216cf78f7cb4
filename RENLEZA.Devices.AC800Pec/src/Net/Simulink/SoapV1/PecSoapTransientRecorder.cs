/*
 * Exposes the PEC SOAP transient recorder operations behind callback-based methods: listing
 * recorders, reading a capture from RAM or from a numbered file, and clearing, cancelling,
 * triggering, configuring and deleting recorder files. Most calls go through ExecuteSoap: a
 * Completed handler is attached to the client, then the matching Async request is issued. When the
 * list and read methods get saveMode set, the synchronous call runs on AsyncKeepAliveSoapInstance
 * inside SoapThreadingHelper.RunSafeModeThread instead. The list and read paths report Offline
 * when the server returns no result, and calls that finish without error report Ok through
 * OnPecSoapConnectionStateChanged. Read results become a LogCollection through
 * ConvertTransientRecorderData, which slices the interleaved big-endian sample buffer into one
 * timestamped log per enabled signal.
 */
using System;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using Resources = RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using System.Diagnostics;
using DPAccess = RENLEZA.Core.Platform.DPAccess;
using RENLEZA.Core.Log;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Access point to SOAP trending
    /// </summary>
    internal class PecSoapTransientRecorder : PecSoapBase
    {
        /// <summary>
        /// CTor
        /// </summary>
        /// <param name="pecManager"></param>
        public PecSoapTransientRecorder(PecManager pecManager)
            : base(pecManager)
        {
        }

        #region public API

        /// <summary>
        /// Lists the recorder blocks and passes the server's array to the callback. With saveMode
        /// the work moves to a separate thread. Otherwise the reply is handled in the event-based
        /// Completed handler.
        /// </summary>
        public void ListAllTransientRecorderBlocks(ListAllTransientRecorderBlocksAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                StartNewListTrecsThread(callbackHandler);
                return;
            }

            // The Completed handler is attached before ListTransRecsAsync starts, so the reply
            // always has a subscriber when it arrives.
            ExecuteSoap(pecSoap =>
                            {
                                pecSoap.ListTransRecsCompleted += (sender, e) => CheckForErrors(e, () =>
                                        {
                                            // A null result is treated as the device being
                                            // offline, and the callback is not invoked.
                                            if (e.Result == null)
                                            {
                                                OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
                                                return;
                                            }

                                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                                            if (callbackHandler != null)
                                                callbackHandler(e.Result);
                                        });
                                pecSoap.ListTransRecsAsync();
                            });
        }
        /// <summary>
        /// Blocking variant. Any exception from ListTransRecs is swallowed and returned as null, so
        /// null means either a failed call or an empty reply. No connection state is reported on
        /// this path.
        /// </summary>
        public TransRec[] ListAllTransientRecorderBlocks()
        {
            return ExecuteSoap(pecSoap =>
                    {
                        try
                        {
                            return pecSoap.ListTransRecs();
                        }
                        catch (Exception)
                        {
                            return null;
                        }
                    });
        }

        /// <summary>
        /// Reads the current capture from recorder RAM. On an error the callback gets an empty
        /// header and an empty collection. On cancellation or a null result it is not called at
        /// all. Otherwise it gets the header and the converted logs, which are null when the header
        /// reports a zero data type size or zero inputs.
        /// </summary>
        public void ReadTransientRecorderData(uint uiRecorderId, ReadTransientRecorderDataAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                StartNewTrecDataThread(new TrecDataReadRequest(callbackHandler, uiRecorderId, null));
                return;
            }

            ExecuteSoap(pecSoap =>
                        {
                            pecSoap.ReadTransRecRamCompleted += (sender, e) =>
                                {
                                    // Errors still answer the caller with empty data, so a waiting
                                    // caller is not left without a reply.
                                    if (e.Error != null)
                                    {
                                        AnalyzeError(e.Error);
                                        if (callbackHandler != null)
                                            callbackHandler(new TransRecRecordHeader(), new LogCollection());
                                        return;
                                    }

                                    // A cancelled call ends silently, with no state change and no
                                    // callback.
                                    if (e.Cancelled)
                                        return;

                                    if (e.Result == null)
                                    {
                                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
                                        return;
                                    }

                                    OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

                                    if (callbackHandler == null)
                                        return;

                                    var recorderData = ConvertTransientRecorderData(e.Result);
                                    callbackHandler(e.Result.Header, recorderData);
                                };
                            // The callback is also passed as the user state of the async request.
                            pecSoap.ReadTransRecRamAsync(uiRecorderId, callbackHandler);
                        });
        }

        /// <summary>
        /// Same flow as the RAM read, but fetches the stored capture chosen by uiFileNumber. In
        /// saveMode, the file number in the request is what makes the worker thread call
        /// ReadTransRecFile instead of ReadTransRecRam.
        /// </summary>
        public void ReadTransientRecorderData(uint uiRecorderId, uint uiFileNumber, ReadTransientRecorderDataAnswerCallbackHandler callbackHandler, bool saveMode)
        {
            if (saveMode)
            {
                StartNewTrecDataThread(new TrecDataReadRequest(callbackHandler, uiRecorderId, uiFileNumber));
                return;
            }

            ExecuteSoap(pecSoap =>
                        {
                            pecSoap.ReadTransRecFileCompleted += (sender, e) =>
                                {
                                    if (e.Error != null)
                                    {
                                        AnalyzeError(e.Error);
                                        if (callbackHandler != null)
                                            callbackHandler(new TransRecRecordHeader(), new LogCollection());
                                        return;
                                    }

                                    if (e.Cancelled)
                                        return;

                                    if (e.Result == null)
                                    {
                                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
                                        return;
                                    }

                                    OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

                                    // The callback is checked before conversion, so no decoding
                                    // work is done when nobody will receive it.
                                    var recorderData = e.Result;
                                    if (callbackHandler != null)
                                    {
                                        var logs = ConvertTransientRecorderData(recorderData);
                                        callbackHandler(recorderData.Header, logs);
                                    }
                                };
                            pecSoap.ReadTransRecFileAsync(uiRecorderId, uiFileNumber, callbackHandler);
                        });
        }

        /// <summary>
        /// Builds the log for the signal at logIndex by walking the interleaved sample buffer. Each
        /// value is decoded by converter, which receives the whole buffer and the byte offset of
        /// the value.
        /// </summary>
        private IDataPointLog ReadDataPointLog<T>(TransRecRecord recorderData, int logIndex, DateTime triggerTime,
            Func<byte[], int, T> converter)
        {
            IDataPointLog log = CreateDataPointLog(recorderData, logIndex);
            log.LogIndex = logIndex;
            // advances in bytes
            var signalStep = ((TransRecSignalConfigShort)recorderData.SignalConfig[logIndex]).uiChannel * recorderData.Header.uiDataTypeSize;
            int sampleIter = 0;
            // Samples holds rows of uiNumInputs values, each uiDataTypeSize bytes wide. The loop
            // starts at this channel's byte offset and jumps one row per step. Example: data type
            // size 4, 3 inputs, channel 2 reads offsets 8, 20, 32 and so on.
            for (var iSample = (int)signalStep; iSample < recorderData.Samples.Length; iSample += (int)(recorderData.Header.uiDataTypeSize * recorderData.Header.uiNumInputs))
            {
                var singleSample = converter(recorderData.Samples, iSample);
                // uiSampleTime times 10 ticks of 100 ns is uiSampleTime microseconds. The first
                // uiNumPretrig samples lie before the trigger. Example: 100 pretrigger samples at
                // 50 µs put sample 0 at 5 ms before the trigger and sample 100 exactly on it.
                var dt =
                    triggerTime.AddTicks((sampleIter - recorderData.Header.uiNumPretrig) * recorderData.Header.uiSampleTime * 10);

                // Times are computed from the UTC trigger time and stored as local time.
                log.AddItem(new DataPointValueItem(singleSample, dt.ToLocalTime()));
                sampleIter++;

            }
            return log;
        }

        /// <summary>
        /// Copies typeSize bytes starting at index in reverse order. This turns the big-endian
        /// sample bytes into the order BitConverter reads on a little-endian machine. Example: 3F
        /// 80 00 00 becomes 00 00 80 3F, which reads as 1.0f.
        /// </summary>
        private static byte[] PrepareConversionToFloat(int typeSize, byte[] array, int index)
        {
            byte[] reversedTimes = new byte[typeSize];
            for (var i = 0; i < typeSize; i++)
            {
                reversedTimes[i] = array[index + (typeSize - 1) - i];
            }
            return reversedTimes;
        }

        /// <summary>
        /// Decodes every enabled signal of a capture into its own log, in signal configuration
        /// order. Each log's index is the signal's position in SignalConfig.
        /// </summary>
        private LogCollection ConvertTransientRecorderData(TransRecRecord recorderData)
        {
            // The PEC trigger timestamp is converted to UTC once and shared by all signals as the
            // time origin.
            DateTime triggerTime = PecDateTimeConverter.PecTimestampToUTCTime(((TransRecRecordHeaderShort)recorderData.Header).dTriggerTime);
            LogCollection logCollection = new LogCollection();
            // A zero size or zero input count would make the row stride zero and the sample loop
            // would never advance. The method returns null here rather than an empty collection,
            // and callers pass that null on to their callbacks.
            if (recorderData.Header.uiDataTypeSize == 0 || recorderData.Header.uiNumInputs == 0)
                return null;
            for (int i = 0; i < recorderData.SignalConfig.Length; i++)
            {
                // Disabled channels produce no log at all, so the collection can hold fewer logs
                // than SignalConfig has entries.
                if (!((TransRecSignalConfigShort)recorderData.SignalConfig[i]).bEnabled)
                    continue;
                switch (recorderData.SignalConfig[i].eDataTypeId)
                {
                    // Signals with an undefined data type are skipped without logging.
                    case DataTypes.SoapDtUndefined:
                        continue;
                    // Any nonzero byte is read as true.
                    case DataTypes.SoapDtBoolean:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => Convert.ToBoolean(array[index])));
                        break;
                    // The byte is reinterpreted as signed, so 0xFF reads as -1.
                    case DataTypes.SoapDtInt8:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => (sbyte)array[index]));
                        break;
                    case DataTypes.SoapDtUnsignedInt8:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => array[index]));
                        break;
                    // Two big-endian bytes with the high byte first, so bytes 01 02 give 258. The
                    // short cast makes FF FF read as -1.
                    case DataTypes.SoapDtInt16:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => (short)((array[index] << 8)
                                                                    + array[index + 1])));
                        break;
                    case DataTypes.SoapDtUnsignedInt16:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => Convert.ToUInt16((array[index] << 8)
                                                                    + array[index + 1])));
                        break;
                    // Four bytes combined big-endian. Example: 00 00 01 00 gives 256.
                    case DataTypes.SoapDtInt32:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => Convert.ToInt32((array[index] << 24) + (array[index + 1] << 16) +
                                                                    (array[index + 2] << 8) + array[index + 3])));
                        break;
                    // Each shifted byte is cast to uint, so the sum is formed as an unsigned
                    // value.
                    case DataTypes.SoapDtUnsignedInt32:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => Convert.ToUInt32((uint)(array[index] << 24) + (uint)(array[index + 1] << 16) +
                                                                    (uint)(array[index + 2] << 8) + array[index + 3])));
                        break;
                    // Floats are read through PrepareConversionToFloat, because BitConverter
                    // expects the reversed byte order.
                    case DataTypes.SoapDtSingle:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => Convert.ToSingle(BitConverter.ToSingle(PrepareConversionToFloat(4, array, index), 0))));
                        break;
                    case DataTypes.SoapDtDouble:
                        logCollection.Add(ReadDataPointLog(recorderData, i, triggerTime,
                                (array, index) => Convert.ToDouble(BitConverter.ToDouble(PrepareConversionToFloat(8, array, index), 0))));
                        break;
                    // An unsupported type is logged as an error and that signal is skipped. The
                    // remaining signals are still decoded.
                    default:
                        CTLog.Instance.Log(string.Format(Resources.Strings.UnsupportedSOAPDataTypeReceived, recorderData.SignalConfig[i].eDataTypeId), TraceEventType.Error);
                        break;
                }
            }
            return logCollection;
        }

        /// <summary>
        /// Builds the descriptor for the signal at index i and wraps it in a new data point log.
        /// </summary>
        private IDataPointLog CreateDataPointLog(TransRecRecord recorderData, int i)
        {
            int globalId;
            DataPointDescriptor descriptor;

            // PSE signals keep their global id and take the descriptor known to the data provider.
            if (recorderData.SignalConfig[i].bIsPSEData)
            {
                globalId = (int)((TransRecSignalConfigShort)recorderData.SignalConfig[i]).uiGlobalId;
                try
                {
                    descriptor = (DataPointDescriptor)PecManager.DataProvider.GetDescriptor(globalId);
                }
                catch (DeviceNotInitializedException)
                {
                    // If the device is not initialized yet, a descriptor is built from the
                    // recorder's own signal configuration. Unlike the non-PSE case, Access is not
                    // set here.
                    descriptor = new DataPointDescriptor(globalId)
                    {
                        DataType = recorderData.SignalConfig[i].eDataTypeId.ConvertToCTEnum(),
                        Name = recorderData.SignalConfig[i].sName,
                        Unit = recorderData.SignalConfig[i].sUnit
                    };
                }
            }
            else
            {
                // Non-PSE signals get a negative id derived from their index, so index 0 becomes
                // -1 and index 4 becomes -5. They are marked read-only.
                globalId = -1 * (i + 1);
                descriptor = new DataPointDescriptor(globalId)
                {
                    DataType = recorderData.SignalConfig[i].eDataTypeId.ConvertToCTEnum(),
                    Name = recorderData.SignalConfig[i].sName,
                    Unit = recorderData.SignalConfig[i].sUnit,
                    Access = DPAccess.ReadOnly
                };
            }
            return new DataPointLog(new DataPoint(descriptor));
        }

        /// <summary>
        /// Clears the recorder. The callback runs only on the success branch handed to
        /// CheckForErrors, after the Ok status is reported.
        /// </summary>
        public void ClearTransientRecorder(uint uiRecorderId, ClearTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            ExecuteSoap(pecSoap =>
                        {
                            pecSoap.ClearTransRecCompleted += (sender, e) => CheckForErrors(e, () =>
                                {
                                    OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

                                    if (callbackHandler == null)
                                        return;

                                    callbackHandler();
                                });
                            pecSoap.ClearTransRecAsync(uiRecorderId, callbackHandler);
                        });
        }

        /// <summary>
        /// Cancels the recorder, using the same completion pattern as ClearTransientRecorder.
        /// </summary>
        public void CancelTransientRecorder(uint uiRecorderId, CancelTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            ExecuteSoap(pecSoap =>
                            {
                                pecSoap.CancelTransRecCompleted += (sender, e) => CheckForErrors(e, () =>
                                    {
                                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

                                        if (callbackHandler == null)
                                            return;

                                        callbackHandler();
                                    });
                                pecSoap.CancelTransRecAsync(uiRecorderId, callbackHandler);
                            });
        }

        /// <summary>
        /// Deletes the recorder files. Ok is reported, then the optional callback runs on the
        /// success branch.
        /// </summary>
        public void DeleteTransientRecorderFiles(Action callbackHandler)
        {
            ExecuteSoap(pecSoap =>
                            {
                                pecSoap.DeleteTransRecFilesCompleted += (sender, e) => CheckForErrors(e, () =>
                                    {
                                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

                                        if (callbackHandler != null)
                                            callbackHandler();
                                    });
                                pecSoap.DeleteTransRecFilesAsync(callbackHandler);
                            });
        }

        /// <summary>
        /// Configures the recorder from a standard configuration. Both overloads share
        /// ConfigureTransRecCompleted, which finds the callback through the user state passed here.
        /// </summary>
        public void ConfigureTransientRecorder(uint uiRecorderId, TransRecConfigStd config, ConfigureTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            ExecuteSoap(pecSoap =>
            {
                pecSoap.ConfigureTransRecStdCompleted += ConfigureTransRecCompleted;
                pecSoap.ConfigureTransRecStdAsync(uiRecorderId, config, callbackHandler);
            });
        }

        /// <summary>
        /// Configures the recorder from a cfg-style configuration, with the same completion
        /// handling as the standard overload.
        /// </summary>
        public void ConfigureTransientRecorder(uint uiRecorderId, TransRecConfigCfg config, ConfigureTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            ExecuteSoap(pecSoap => 
            {
                pecSoap.ConfigureTransRecCfgCompleted += ConfigureTransRecCompleted;
                pecSoap.ConfigureTransRecCfgAsync(uiRecorderId, config, callbackHandler);
            });
        }

        /// <summary>
        /// Completion handler shared by both configure overloads. It has no closure over the
        /// caller's callback, so the callback is recovered from e.UserState.
        /// </summary>
        void ConfigureTransRecCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            var callbackHandler = default(ConfigureTransientRecorderAnswerCallbackHandler);
            try
            {
                // The as cast yields null when the user state is not a configure callback, and the
                // handler then skips the callback.
                callbackHandler = e.UserState as ConfigureTransientRecorderAnswerCallbackHandler;
            }
            catch (Exception ex)
            {
                // can't do much
                CTLog.Instance.Log(ex);
            }
            
            // A cancelled call counts as a failure for the callback, but because there is no error
            // it still reports Ok as the connection state.
            var success = e.Error == null && !e.Cancelled;
            if (e.Error != null)
                AnalyzeError(e.Error);
            else
                OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

            // Unlike the other operations, this callback also runs on failure and receives false.
            if (callbackHandler != null)
                callbackHandler(success);
        }
        #endregion

        /// <summary>
        /// Triggers the recorder, using the same completion pattern as ClearTransientRecorder.
        /// </summary>
        public void TriggerTransientRecorder(uint uiRecorderId, TriggerTransientRecorderAnswerCallbackHandler callbackHandler)
        {
            ExecuteSoap(pecSoap =>
                            {
                                pecSoap.TriggerTransRecCompleted += (sender, e) => CheckForErrors(e, () =>
                                    {
                                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);

                                        if (callbackHandler == null)
                                            return;

                                        callbackHandler();
                                    });
                                pecSoap.TriggerTransRecAsync(uiRecorderId, callbackHandler);
                            });
        }

        #region Private methods

        /// <summary>
        /// Safe-mode list: the blocking ListTransRecs call runs inside RunThreadWithErrorChecking
        /// on a thread from SoapThreadingHelper, which also receives the callback.
        /// </summary>
        private void StartNewListTrecsThread(ListAllTransientRecorderBlocksAnswerCallbackHandler callback)
        {
            SoapThreadingHelper.RunSafeModeThread(callback, () =>
            {
                RunThreadWithErrorChecking(() => 
                    {
                        var serverAnswer = AsyncKeepAliveSoapInstance.ListTransRecs();
                        // A null answer reports Offline, and the callback is not invoked.
                        if (serverAnswer == null)
                        {
                            OnPecSoapConnectionStateChanged(DeviceStatusCode.Offline);
                            return;
                        }

                        OnPecSoapConnectionStateChanged(DeviceStatusCode.Ok);
                        callback(serverAnswer);
                    });
            });
        }

        /// <summary>
        /// Safe-mode read of either RAM or a file, decided by the request.
        /// </summary>
        private void StartNewTrecDataThread(TrecDataReadRequest request)
        {
            SoapThreadingHelper.RunSafeModeThread(request.Callback, () => RunThreadWithErrorChecking(() =>
                                                                            {
                                                                                // A null FileNumber selects the RAM capture. Any
                                                                                // value selects that stored file.
                                                                                var recorderData =
                                                                                    request.FileNumber == null
                                                                                        ? AsyncKeepAliveSoapInstance.
                                                                                              ReadTransRecRam(
                                                                                                  request.RecorderId)
                                                                                        : AsyncKeepAliveSoapInstance.
                                                                                              ReadTransRecFile(
                                                                                                  request.RecorderId,
                                                                                                  request.
                                                                                                      FileNumber.Value);

                                                                                // A null reply answers the caller with an empty
                                                                                // header and an empty collection before Offline is
                                                                                // reported. The event-based path does not invoke the
                                                                                // callback in this case.
                                                                                if (recorderData == null)
                                                                                {
                                                                                    request.Callback(
                                                                                        new TransRecRecordHeader(),
                                                                                        new LogCollection());
                                                                                    OnPecSoapConnectionStateChanged(
                                                                                        DeviceStatusCode.
                                                                                            Offline);
                                                                                    return;
                                                                                }

                                                                                OnPecSoapConnectionStateChanged(
                                                                                    DeviceStatusCode.Ok);

                                                                                // The conversion can return null when the header has
                                                                                // a zero data type size or input count, and that
                                                                                // null reaches the callback.
                                                                                var logCollection =
                                                                                    ConvertTransientRecorderData(
                                                                                        recorderData); 
                                                                                request.Callback(recorderData.Header,
                                                                                                 logCollection);
                                                                            }));
        }
        #endregion
    }
}
