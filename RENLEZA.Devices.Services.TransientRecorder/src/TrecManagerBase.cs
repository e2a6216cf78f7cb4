/*
 * Abstract base for a device service that manages a set of transient recorders. It covers reading
 * stored log information and logs, configuring, triggering, clearing and cancelling recorders, and
 * running auto read. Subclasses implement these operations and report auto-read progress through
 * the protected Raise methods, which fire AutoReadBegin, AutoReadFinished and
 * AutoReadLogsRetrieved. Recorder lookups go through ValidateRecorderId, which throws
 * ArgumentException for unknown ids. GetRecorders hands out a new collection built from the
 * internal one instead of exposing the internal one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace RENLEZA.Devices.Services.TransientRecorder
{

    public abstract class TrecManagerBase : TrecRuntimeDataBase, ITrecManager
    {
        /// <summary>
        /// Holds the combined delegates for AutoReadBegin and AutoReadFinished under the keys
        /// "OnBegin" and "OnFinish".
        /// </summary>
        private readonly Hashtable _eventTable = new Hashtable();
        private readonly TransientRecorderCollection _recorders = new TransientRecorderCollection();

        protected TransientRecorderCollection Recorders
        {
            get { return _recorders; }
        }

        public event TrecLogHandler AutoReadLogsRetrieved;

        public event TrecDataTransmissionStateChangeHandler AutoReadBegin
        {
            add
            {
                // A missing key reads as null, and combining null with a handler yields that
                // handler, so the first subscriber needs no setup. Removing the last handler
                // stores null again.
                _eventTable["OnBegin"] = (TrecDataTransmissionStateChangeHandler) _eventTable["OnBegin"] + value;
            }
            remove
            {
                _eventTable["OnBegin"] = (TrecDataTransmissionStateChangeHandler) _eventTable["OnBegin"] - value;
            }
        }

        public event TrecDataTransmissionStateChangeHandler AutoReadFinished
        {
            add
            {
                _eventTable["OnFinish"] = (TrecDataTransmissionStateChangeHandler) _eventTable["OnFinish"] + value;
            }
            remove
            {
                _eventTable["OnFinish"] = (TrecDataTransmissionStateChangeHandler) _eventTable["OnFinish"] - value;
            }
        }

        protected void RaiseAutoReadLogsRetrievedEvent(DataRequestStatus status, ITransientRecorder recorder, TrecLogGroup logs)
        {
            // The handler is copied into a local so the null check and the call use the same
            // delegate.
            var captured = AutoReadLogsRetrieved;
            if (captured != null)
            {
                captured(status, recorder, logs);
            }
        }

        protected void RaiseAutoReadBeginEvent(ITransientRecorder recorder)
        {
            // The null check covers both cases: no handler has been added, or every handler has
            // been removed.
            if (_eventTable["OnBegin"] != null)
            {
                ((TrecDataTransmissionStateChangeHandler) _eventTable["OnBegin"])(recorder);
            }
        }

        protected void RaiseAutoReadFinishedEvent(ITransientRecorder recorder)
        {
            if (_eventTable["OnFinish"] != null)
            {
                ((TrecDataTransmissionStateChangeHandler) _eventTable["OnFinish"])(recorder);
            }
        }

        #region Extensible Methods

        public abstract IDataPointGroup GetRecordableItems();

        public abstract void ReadStoredLogInformation(int recorderId, TrecLogInformationHandler callback);

        public abstract void BrowseStoredLogInformation(RecorderBrowseHandler callback);

        public abstract void ReadLogs(ITrecLogInformation logInformation, TrecLogHandler callback);

        public abstract void ReadLogs(IList<ITrecLogInformation> logInformation, TrecLogListHandler callback);

        public abstract void StartAutoRead(int recorderId, string parentFolder);

        public abstract void StopAutoRead(int recorderId);

        public abstract void SetConfiguration(ITrecConfiguration configuration, TrecConfigurationStatusHandler callback);

        public abstract void TriggerRecorder(int recorderId);

        public abstract void ClearRecorder(int recorderId);

        public abstract void CancelRecorder(int recorderId);

        public abstract void DeleteTransientRecorders(Action callback);
        #endregion

        public virtual TransientRecorderCollection GetRecorders()
        {
            // The caller receives a new collection, so adding or removing entries in it leaves
            // Recorders unchanged.
            return new TransientRecorderCollection(_recorders);
        }

        protected ITransientRecorder GetRecorder(int recorderId)
        {
            // Validation runs before indexing, so an unknown id produces the formatted message
            // with the device and recorder ids rather than the collection's own error.
            ValidateRecorderId(recorderId);
            return _recorders[recorderId];
        }

        protected void ValidateRecorderId(int recorderId)
        {
            if (!_recorders.Contains(recorderId))
            {
                // The message reads DeviceId, which goes through the device manager and so needs
                // InitService to have run.
                throw new ArgumentException(
                    string.Format(Properties.Resources.Error_InvalidRecorderId, DeviceId, recorderId));
            }
        }
    }
}
