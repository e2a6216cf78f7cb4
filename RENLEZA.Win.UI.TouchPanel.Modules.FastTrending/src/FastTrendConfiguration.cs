/*
 * Supplies the sampling interval and recorder name for one fast trend, reading them from the
 * attached recorder when one is set and otherwise from the inherited LogInfo group properties or
 * the newest stored log. Assigning a different recorder raises RecorderChanged with the old and
 * new values, and reassigning the same one raises nothing.
 */
using System;
using System.Xml.Linq;

using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Util.Logs;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
	/// <summary>
	/// Provide configuration for a fast trend.
	/// </summary>
	internal class FastTrendConfiguration : RENLEZA.Win.UI.Modules.Trending.TrendConfiguration
	{
		public FastTrendConfiguration(string deviceId, int index)
			: base(deviceId, index)
		{ }

		public FastTrendConfiguration(string deviceId, int index, XElement formatSettings)
			: base(deviceId, index, formatSettings)
		{ }

		/// <summary>
		/// The base receives recorder.ParentDeviceId, so recorder must not be null, and the
		/// Recorder assignment fires RecorderChanged before any handler can be attached.
		/// </summary>
		public FastTrendConfiguration(IFastTrendingRecorder recorder, int index)
			: base(recorder.ParentDeviceId, index)
		{
			Recorder = recorder;
		}

		#region Properties

		public const string SamplingIntervalProperty = "sampling-interval";
		public const string RecorderNameProperty = "recorder-name";
		public const string MinSamplingInterval = "min-sampling-interval";
		public const string MaxBufferedSamples = "max-buffered-samples";
		public const string RefreshInterval = "refresh-interval";

		public int SamplingInterval
		{
			get
			{
				if (this.Recorder != null)
					return this.Recorder.GetCurrentConfigurationClone().SamplingInterval;

				var logInfo = this.LogInfo;

				// Use the stored configuration value if it exists.
				if (logInfo.GroupProperties.Contains(SamplingIntervalProperty))
					return (int)logInfo.GroupProperties[SamplingIntervalProperty].Value;

				// Fallback used when nothing is stored, given in microseconds like the converted
				// value below.
				var calculatedSamplingInterval = 1000;

				// Calculate an approximated sampling interval from the last stored log.
				if (logInfo.LogEntries.Count > 0)
				{
					var lastLog = logInfo.LogEntries.GetByIndex(0);
					// At least two items are needed to span one interval, which also keeps the
					// divisor above zero.
					if (lastLog.ItemCount > 1)
					{
						var milliseconds = lastLog.LastTimestamp.Subtract(lastLog.FirstTimestamp).TotalMilliseconds;
						// Subtracting 0.5 before Math.Ceiling rounds to the nearest millisecond,
						// for example 1000 ms over 11 items gives 100 - 0.5 = 99.5, ceiling 100,
						// returned as 100000.
						var millisecondsPerSample = milliseconds / (lastLog.ItemCount - 1) - 0.5;
						if (millisecondsPerSample > 0) // negative value is not allowed
						{
							calculatedSamplingInterval = (int)Math.Ceiling(millisecondsPerSample) * 1000; // round the value and convert it to microseconds
						}
					}
				}

				return calculatedSamplingInterval;
			}
		}

		public string RecorderName
		{
			get
			{
				if (this.Recorder != null)
					return this.Recorder.Name;

				var logInfo = this.LogInfo;

				// Use the stored configuration value if it exists.
				if (logInfo.GroupProperties.Contains(RecorderNameProperty))
					return (string)logInfo.GroupProperties[RecorderNameProperty].Value;

				// Empty when there is neither a recorder nor a stored name.
				return String.Empty;
			}
		}

        private IFastTrendingRecorder _recorder;
        public IFastTrendingRecorder Recorder
        {
            get
            {
                return _recorder;
            }
            set
            {
                // The field is assigned before the comparison, so it always holds the new value,
                // and the event fires only when the reference changes.
                var oldRecorder = _recorder;
                _recorder = value;

                if (oldRecorder == value)
                    return;

                OnRecorderChanged(oldRecorder, value);
            }
        }

        /// <summary>
        /// Event raised when recorder changes (i.e: after connecting/disconnecting).
        /// </summary>
        public event EventHandler<RecorderChangedEventArgs> RecorderChanged;

        private void OnRecorderChanged(IFastTrendingRecorder oldRecorder, IFastTrendingRecorder newRecorder)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave a null handler.
            var handler = this.RecorderChanged;
            if (handler != null)
                handler(this, new RecorderChangedEventArgs(oldRecorder, newRecorder));
        }

        #endregion

    }
}
