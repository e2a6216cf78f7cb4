using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Devices.Services.TransientRecorder.Enums;
using RENLEZA.Framework.Plugins.Validators;
using RENLEZA.Devices.Services.TransientRecorder.Properties;

namespace RENLEZA.Devices.Services.TransientRecorder
{
    [Serializable]
    public abstract class TrecConfiguration : ITrecConfiguration
    {
        #region Private Members
        private readonly List<IListedDataPoint> _recordedDataPoints = new List<IListedDataPoint>();
        private readonly ITransientRecorder _recorder;
        private ConfigurationMode _configurationMode;
        private IDataPointDescriptor _triggerSignal, _cancelSignal;
        private long _logSize, _preTriggerItemCount;
        private int _samplingInterval;
        #endregion

        #region Protected Members
        protected internal ITransientRecorder Recorder { get { return _recorder; } }

        protected List<IListedDataPoint> RecordedDataPointsInternal { get { return _recordedDataPoints; } }

        protected IDataPointDescriptor TriggerSignalInternal { set {_triggerSignal = value; } }

        protected IDataPointDescriptor CancelSignalInternal { set { _cancelSignal = value; } }
        #endregion

        #region Public Members
        public string DeviceId { get { return _recorder.ParentDeviceId; } }

        public int RecorderId { get { return _recorder.RecorderId; } }

        /// <summary>
        /// Gets the recorded data points configured for this recorder.
        /// </summary>
        /// <remarks>
        /// Note: The recordable data points may not be the same as the recorded (configured) data points.
        /// </remarks>
        public IList<IListedDataPoint> RecordedDataPoints
        {
            get { return _configurationMode == ConfigurationMode.Configurable ? _recordedDataPoints : _recordedDataPoints.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the configuration mode for the recorder.
        /// </summary>
        public ConfigurationMode ConfigurationMode
        {
            get { return _configurationMode; }
            protected set { _configurationMode = value; }
        }

        /// <summary>
        /// Gets/Sets the trigger signal of the recorder
        /// </summary>
        /// <remarks>Only settable if the configuration mode is configurable</remarks>
        public IDataPointDescriptor TriggerSignal
        {
            get { return _triggerSignal; }
            set
            {
                if (_configurationMode != ConfigurationMode.Configurable)
                {
                    throw new InvalidOperationException(
                        string.Format(Resources.Error_TriggerSignalReadOnly, RecorderId, DeviceId));
                }
                _triggerSignal = value;
            }
        }

        /// <summary>
        /// Gets/Sets the cancel signal of the recorder
        /// </summary>
        /// <remarks>Only settable if the configuration mode is configurable</remarks>
        public IDataPointDescriptor CancelSignal
        {
            get { return _cancelSignal; }
            set
            {
                if (_configurationMode != ConfigurationMode.Configurable)
                {
                    throw new InvalidOperationException(
                        string.Format(Resources.Error_CancelSignalReadOnly, RecorderId, DeviceId));
                }
                _cancelSignal = value;
            }
        }

        /// <summary>
        /// Gets the number of samples saved in the recorder.
        /// </summary>
        public long LogSize
        {
            get { return _logSize; }
            set
            {
                var validator = new TrecConfigurationValidator(DeviceId, RecorderId, _recorder.MinSamplingInterval, _recorder.MaxSamplingInterval);
                // Validate the input
                var result = validator.ValidateLogSize(value);
                if (!result.IsValid)
                {
                    // Couldn't fit the data, better to warn the user and do nothing
                    throw new ArgumentOutOfRangeException("value", string.Join(Environment.NewLine, result.Errors));
                }
                _logSize = value;
            }
        }

        /// <summary>
        /// Gets the number of samples saved prior to trigger in the recorder.
        /// </summary>
        public long PreTriggerItemCount
        {
            get { return _preTriggerItemCount; }
            set
            {
                var validator = new TrecConfigurationValidator(DeviceId, RecorderId, _recorder.MinSamplingInterval, _recorder.MaxSamplingInterval);
                // Validate the input
                var result = validator.ValidatePreTriggerItemCount(value);
                if (!result.IsValid)
                {
                    // Couldn't fit the data, better to warn the user and do nothing
                    throw new ArgumentOutOfRangeException("value", string.Join(Environment.NewLine, result.Errors));
                }
                _preTriggerItemCount = value;
            }
        }

        /// <summary>
        /// Gets the sampling interval on which the log is being taken.
        /// </summary>
        public int SamplingInterval
        {
            get { return _samplingInterval; }
            set
            {
                var validator = new TrecConfigurationValidator(DeviceId, RecorderId, _recorder.MinSamplingInterval, _recorder.MaxSamplingInterval);
                // Validate the input
                var result = validator.ValidateSamplingInterval(value);
                if (!result.IsValid)
                {
                    // Couldn't fit the data, better to warn the user and do nothing
                    throw new ArgumentOutOfRangeException("value", string.Join(Environment.NewLine, result.Errors));
                }
                _samplingInterval = value;
            }
        }
        #endregion

        protected TrecConfiguration(ITransientRecorder recorder, ConfigurationMode mode)
        {
            _recorder = recorder;
            ConfigurationMode = mode;
        }

        public virtual bool Equals(ITrecConfiguration other)
        {
            var basedOther = other as TrecConfiguration;
            if (basedOther == null) return false;
            if (LogSize != basedOther.LogSize) return false;
            if (PreTriggerItemCount != basedOther.PreTriggerItemCount) return false;
            if (SamplingInterval != basedOther.SamplingInterval) return false;
            if (ConfigurationMode != basedOther.ConfigurationMode) return false;
            if (Recorder == null && basedOther.Recorder != null) return false; // One is not null and the other is faulty
            if (Recorder != null && basedOther.Recorder == null) return false; // One is not null and the other is faulty
            if (Recorder != null && basedOther.Recorder != null) // Otherwise
            {
                if (DeviceId != basedOther.DeviceId) return false;
                if (RecorderId != basedOther.RecorderId) return false;
            }
            if (RecordedDataPoints.Count != basedOther.RecordedDataPoints.Count) return false;
            for (var cnt = 0; cnt < RecordedDataPoints.Count; cnt++)
            {
                if (RecordedDataPoints[cnt].MonitoredDataPoint.DataPointId != basedOther.RecordedDataPoints[cnt].MonitoredDataPoint.DataPointId) return false;
                if (RecordedDataPoints[cnt].Index != basedOther.RecordedDataPoints[cnt].Index) return false;
            }
            if (CancelSignal != null)
            {
                if (basedOther.CancelSignal != null)
                {
                    if (CancelSignal.DataPointId != basedOther.CancelSignal.DataPointId) return false;
                }
                else return false;
            }
            else if (basedOther.CancelSignal != null) return false;
            if (TriggerSignal != null)
            {
                if (basedOther.TriggerSignal != null)
                {
                    if (TriggerSignal.DataPointId != basedOther.TriggerSignal.DataPointId) return false;
                }
                else return false;
            }
            else if (basedOther.TriggerSignal != null) return false;
            // Equal!
            return true;
        }

        public abstract object Clone();
    }
}
