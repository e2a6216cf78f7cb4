/*
 * Reads recorded transient recorder logs through the Simulink service handler and turns each
 * answer into a TrecLogGroup carrying recorder, sampling and log size data plus trigger, first and
 * last timestamps. The single-log ReadLogs starts one asynchronous read and reports through the
 * stored TrecLogHandler, from ReadLogsResponse on success or from the status change handler on
 * failure. The list ReadLogs runs ReadThread on a new thread under a lock. ReadThread issues one
 * read per entry and waits on the shared AutoResetEvent until ReadLogsListResponse adds a group
 * and signals, or the timeout passes. It then hands all collected groups to the stored
 * TrecLogListHandler.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Devices.AC800Pec.Net.Simulink;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Devices.Services.TransientRecorder;
using CommonSettings = LansaLin.Util.Common.CommonSettings;

namespace RENLEZA.Devices.AC800Pec.Net.Services.TransientRecorder.Util
{
    /// <summary>
    /// Reads logs from TrecService and handles converting it to CT.Device.Services.TransientRecords structs.
    /// </summary>
    internal class TrecLogReader
    {
        /// <summary>
        /// DateTime ticks are 100 ns, so microseconds times 10 gives ticks.
        /// </summary>
        private const long mConvertMicroSecondsToTicks = 10;
        /// <summary>
        /// Applied only to file ids of list reads.
        /// </summary>
        private const uint FileIdModuloConstant = 10000;

        private readonly SimulinkServiceHandler mSimulinkServiceHandler;
        /// <summary>
        /// Callback of the latest single-log read; the status change handler also reports failures
        /// through it.
        /// </summary>
        private TrecLogHandler mTrecLogHandler;
        /// <summary>
        /// Callback of the latest list read, set under the lock just before ReadThread runs.
        /// </summary>
        private TrecLogListHandler mTrecLogListHandler;

        private readonly PecManager mPecManager;
        private readonly TransientRecorderCollection mRecorders;

        // Callback on read done.
        private readonly ReadTransientRecorderDataAnswerCallbackHandler mReadLogsCallback;
        private readonly ReadTransientRecorderDataAnswerCallbackHandler mReadLogsListCallback;

        /// <summary>
        /// Groups gathered by the current list read; cleared at the start of each ReadThread and
        /// filled by ReadLogsListResponse.
        /// </summary>
        private readonly IList<TrecLogGroup> mLogInfos;

        private readonly bool mUseSaveMode = true;

        private readonly object mAccessLocker = new object();

        // Locks read function by threads
        private object AccessLocker
        {
            get { return mAccessLocker; }
        }

        /// <summary>
        /// Creates TrecLogReader.
        /// </summary>
        /// <param name="manager">Pec manager</param>
        /// <param name="serviceHandler">The simulink service handler for this pec system.</param>
        /// <param name="recorders">Available recorders on this PEC system.</param>
        public TrecLogReader(PecManager manager, SimulinkServiceHandler serviceHandler, TransientRecorderCollection recorders)
        {
            mSimulinkServiceHandler = serviceHandler;
            mPecManager = manager;
            mRecorders = recorders;

            mReadLogsCallback = ReadLogsResponse;
            mReadLogsListCallback = ReadLogsListResponse;
            mUseSaveMode = manager.GetConfiguration().IsProductionEnvironment;

            mLogInfos = new List<TrecLogGroup>();
        }

        /// <summary>
        /// Fetch logs from TrecService.
        /// </summary>
        /// <param name="logInformationList">List of information about logs to read.</param>
        /// <param name="callback">The callback handler for when the asynchronouse read is complete.</param>
        public void ReadLogs(IList<ITrecLogInformation> logInformationList, TrecLogListHandler callback)
        {
            // Returns at once; the reads run on a new thread.
            var param = new ReadLogsArgs(logInformationList);
            var thread = new Thread(o =>
            {
                // ReadThread takes this same lock again, which is allowed because Monitor locks
                // are reentrant on one thread.
                lock (AccessLocker)
                {
                    mTrecLogListHandler = callback;
                    ReadThread(o);
                }
            });
            thread.Start(param);
        }

        /// <summary>
        /// Thread-safe read function for Trec.
        /// </summary>
        /// <param name="data"></param>
        public void ReadThread(object data)
        {
            lock (AccessLocker)
            {
                var args = data as ReadLogsArgs;
                var logInformationList = args.LogInformationList;

                mLogInfos.Clear();

                int serviceTimeout;

                try
                {
                    // Timeout for each single read; if the setting cannot be read or converted,
                    // 20000 ms is used.
                    serviceTimeout = Convert.ToInt32(CommonSettings.SettingsManager.ShortTimeoutMS);
                }
                catch
                {
                    CTLog.Instance.Log("TrecLogReader: Could not read service timeout value from settings.");
                    serviceTimeout = 20000; // Host.MaxTimeout
                }

                foreach (var trecLogInformation in logInformationList)
                {
                    // Resetting drops a leftover signal, such as one from an answer that arrived
                    // after an earlier timeout, so it cannot end this entry's wait.
                    AutoResetEvent.Reset();
                    mSimulinkServiceHandler.StatusChange += OnSimulinkServiceHandlerStatusChange;

                    //Set restrictions to StorageMode
                    if (mRecorders[trecLogInformation.RecorderId].StorageMode == StorageMode.File)
                    {
                        // The file id is reduced modulo 10000 here: file id 120034 is requested as
                        // 34.
                        mSimulinkServiceHandler.ReadTransientRecorderData((uint)trecLogInformation.RecorderId, (uint)trecLogInformation.FileId % FileIdModuloConstant, mReadLogsListCallback, mUseSaveMode);    
                    }
                    else if (mRecorders[trecLogInformation.RecorderId].StorageMode == StorageMode.Memory)
                    {
                        mSimulinkServiceHandler.ReadTransientRecorderData((uint)trecLogInformation.RecorderId, mReadLogsListCallback, mUseSaveMode);    
                    }  
                    else
                    {
                        throw new ArgumentOutOfRangeException("StorageMode");
                    }

                    // True when ReadLogsListResponse signals; false after the timeout, in which
                    // case no group is added for this entry.
                    bool ret = AutoResetEvent.WaitOne(serviceTimeout,
                                                      false);
                    if (ret == false)
                    {
                        mSimulinkServiceHandler.StatusChange -= OnSimulinkServiceHandlerStatusChange;
                        CTLog.Instance.Log("TrecLogReader: Timeout, no data from SOAP service.");
                    }

                    // Pauses 150 ms between consecutive reads.
                    Thread.Sleep(150); // Let's be nice to the other users
                } 
                // Success is reported with only the groups whose answers arrived in time, which
                // may be none.
                if (mTrecLogListHandler != null)
                {
                    mTrecLogListHandler(DataRequestStatus.Success, mLogInfos);
                }
            }
        }

        // Response for multiple logs
        private void ReadLogsListResponse(TransRecRecordHeader header, LogCollection logcoll)
        {
            // A null header or collection throws before Set, so the waiting ReadThread runs into
            // its timeout for that entry.
            mSimulinkServiceHandler.StatusChange -= OnSimulinkServiceHandlerStatusChange;

            if (header == null)
            {
                throw new ArgumentNullException("header");
            }

            if (logcoll == null)
            {
                throw new ArgumentNullException("logcoll");
            }

            // FirstTimestamp and LastTimestamp is calculated from TriggerTime and NumberOfSamples if variable TriggerTime is available.
            var logInformation = new TrecLogInformation
            {
                DeviceId = mPecManager.DeviceId,
                RecorderId = (int)header.uiRecorderId,
                SamplingInterval = (int)header.uiSampleTime,
                LogSize = (int)header.uiNumSamples,
                FileId = (int)header.uiFileNumber,
                TriggerTime = PecDateTimeConverter.PecTimestampToLocalTime(header.dTriggerTime),
            };

            // With 100 pretrigger samples at 50 µs: 100 × 50 × 10 = 50000 ticks, so the first
            // timestamp lies 5 ms before the trigger.
            var firstTimestampStart = logInformation.TriggerTime.AddTicks(-(long)header.uiNumPretrig *
                header.uiSampleTime * mConvertMicroSecondsToTicks);

            logInformation.FirstTimestamp = firstTimestampStart.ToLocalTime();

            // With 1000 samples, 100 of them pretrigger, at 50 µs: (1000 − 100) × 50 × 10 = 450000
            // ticks, 45 ms after the trigger.
            var lastTimestamStart = logInformation.TriggerTime.AddTicks(((long)header.uiNumSamples -
                header.uiNumPretrig) * header.uiSampleTime * mConvertMicroSecondsToTicks);

            logInformation.LastTimestamp = lastTimestamStart.ToLocalTime();

            var log = new TrecLogGroup(logInformation);

            foreach (IDataPointLog value in logcoll)
            {
                log.Add(value);
            }

            mLogInfos.Add(log);
            AutoResetEvent.Set();
        }

        /// <summary>
        /// Fetch logs from TrecService.
        /// </summary>
        /// <param name="logInformation">Information about log to read.</param>
        /// <param name="callback">The callback handler for when the asynchronouse read is complete.</param>
        public void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback)
        {
            // An unknown recorder id reports Failure with null recorder and log and starts no
            // read.
            if (!mRecorders.Contains(logInformation.RecorderId))
            {
                const DataRequestStatus statusCode = DataRequestStatus.Failure;

                if (callback != null)
                {
                    callback(statusCode, null, null);
                }
                return;
            }

            mTrecLogHandler = callback;

            mSimulinkServiceHandler.StatusChange += OnSimulinkServiceHandlerStatusChange;

            //Set restrictions to StorageMode
            if (mRecorders[logInformation.RecorderId].StorageMode == StorageMode.File)
            {
                // Unlike list reads, the file id is passed unchanged.
                mSimulinkServiceHandler.ReadTransientRecorderData((uint)logInformation.RecorderId, (uint)logInformation.FileId, mReadLogsCallback, mUseSaveMode);
            }
            else if (mRecorders[logInformation.RecorderId].StorageMode == StorageMode.Memory)
            {
                mSimulinkServiceHandler.ReadTransientRecorderData((uint)logInformation.RecorderId, mReadLogsCallback, mUseSaveMode);    
            }  
            else
            {
                throw new ArgumentOutOfRangeException("StorageMode");
            }
        }

        /// <summary>
        /// Unsubscribes at the first status change; only a status other than Ok reports Failure,
        /// and only through the single-log callback.
        /// </summary>
        private void OnSimulinkServiceHandlerStatusChange(object sender, DeviceEventArgs e)
        {
            mSimulinkServiceHandler.StatusChange -= OnSimulinkServiceHandlerStatusChange;

            if (e.StatusCode != DeviceStatusCode.Ok && mTrecLogHandler != null)
            {
                mTrecLogHandler(DataRequestStatus.Failure, null, null);
            }
        }

        /// <summary>
        /// Builds the log information without a file id; the callback runs only if the answering
        /// recorder is found in the collection.
        /// </summary>
        private void ReadLogsResponse(TransRecRecordHeader header, LogCollection logcoll)
        {
            mSimulinkServiceHandler.StatusChange -= OnSimulinkServiceHandlerStatusChange;

            if (header == null)
            {
                throw new ArgumentNullException("header");
            }

            if (logcoll == null)
            {
                throw new ArgumentNullException("logcoll");
            }

            // FirstTimestamp and LastTimestamp is calculated from TriggerTime and NumberOfSamples if variable TriggerTime is available.
            var logInformation = new TrecLogInformation
            {
                DeviceId = mPecManager.DeviceId,
                RecorderId = (int) header.uiRecorderId,
                SamplingInterval = (int) header.uiSampleTime,
                LogSize = (int) header.uiNumSamples,
                TriggerTime = PecDateTimeConverter.PecTimestampToLocalTime(header.dTriggerTime),
            };

            var firstTimestampStart = logInformation.TriggerTime.AddTicks(-(long) header.uiNumPretrig*
                header.uiSampleTime*mConvertMicroSecondsToTicks);

            logInformation.FirstTimestamp = firstTimestampStart.ToLocalTime();

            var lastTimestamStart = logInformation.TriggerTime.AddTicks(((long) header.uiNumSamples-
                header.uiNumPretrig)*header.uiSampleTime*mConvertMicroSecondsToTicks);

            logInformation.LastTimestamp = lastTimestamStart.ToLocalTime();

            var log = new TrecLogGroup(logInformation);
            foreach (IDataPointLog value in logcoll)
            {
                log.Add(value);
            }

            var recorderIdKey = (int) header.uiRecorderId;

            var recorder = mRecorders.TryGetByKey(recorderIdKey);
            if (mTrecLogHandler != null && recorder != null)
            {
                mTrecLogHandler(DataRequestStatus.Success, recorder, log);
            }
        }
        
        /// <summary>
        /// Set once per list-read answer; being auto-reset, each Set releases a single wait.
        /// </summary>
        private readonly AutoResetEvent AutoResetEvent = new AutoResetEvent(false);
    }
}
