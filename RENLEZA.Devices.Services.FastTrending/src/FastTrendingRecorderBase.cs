using System;
using RENLEZA.Core.Common;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Abstract class for fast trending recorders.
	/// </summary>
	public abstract class FastTrendingRecorderBase : IFastTrendingRecorder
	{
		private readonly string _deviceId;
		private readonly int _recorderId;

		/// <summary>
		/// Indicates whether the recorder is currently recording.
		/// </summary>
		public abstract bool IsRecording { get; }

		/// <summary>
		/// Configuration of the recorder.
		/// Should be assigned when the recorder is constructed.
		/// Used for generic implementation of Serializable recorders.
		/// </summary>
		protected internal IFastTrendingConfiguration Configuration { get; set; }

		/// <summary>
		/// The Id of the parent device.
		/// </summary>
		public string ParentDeviceId
		{
			get { return _deviceId; }
		}

		/// <summary>
		/// The Id of the corresponding recorder.
		/// </summary>
		public int RecorderId
		{
			get { return _recorderId; }
		}

		/// <summary>
		/// Name of the recorder.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Minimum value for the refresh interval.
		/// </summary>
		public int MinRefreshInterval { get; set; }

		/// <summary>
		/// Max buffer size that would cause the fast trending record to be logged periodically.
		/// </summary>
		public int MaxBufferSize { get; set; }

		/// <summary>
		/// Minimum value for the sampling interval.
		/// </summary>
		public int MinSamplingInterval { get; set; }

		/// <summary>
		/// Minimum value for the max log size.
		/// </summary>
		public int MinLogSize { get; set; }

		/// <summary>
		/// Maximum number of data points that can be sampled by this recorder.
		/// </summary>
		public int MaxRecordedDataPoints { get; set; }

		/// <summary>
		/// Occurs after IsRecording changes.
		/// </summary>
		public event EventHandler IsRecordingChanged;

		/// <summary>
		/// Raises the IsRecordingChanged event.
		/// </summary>
		protected virtual void OnIsRecordingChanged()
		{
			var handler = IsRecordingChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Prepares the base of fast trending recorder.
		/// </summary>
		/// <param name="deviceId">The Id of the device that wise-ly created this recorder.</param>
		/// <param name="recorderId">The Id of recorder in the context of parent device. This should be unique in each device.</param>
		protected FastTrendingRecorderBase(string deviceId, int recorderId)
			: this(deviceId, recorderId, null)
		{
		}

		/// <summary>
		/// Prepares the base of fast trending recorder.
		/// </summary>
		/// <param name="deviceId">The Id of the device that wise-ly created this recorder.</param>
		/// <param name="recorderId">The Id of recorder in the context of parent device. This should be unique in each device.</param>
		/// <param name="configuration">Current configuration of the owner recorder containing Recordable items and other settings.</param>
		protected FastTrendingRecorderBase(string deviceId, int recorderId, IFastTrendingConfiguration configuration)
		{
			Name = string.Empty;
			if (configuration != null)
			{
                
                if ((configuration.DeviceId != deviceId) ||
					(configuration.RecorderId != recorderId))
				{
					throw new ArgumentException("configuration");
				}
			}
			_deviceId = deviceId;
			_recorderId = recorderId;
			Configuration = configuration;
		}

		/// <summary>
		/// Starts recording the fast trending data.
		/// </summary>
		/// <param name="parentFolder">Log subdirectory in the main logging directory</param>
		public abstract void StartRecorder(string parentFolder);

		/// <summary>
		/// Stops recording the fast trending data.
		/// </summary>
		/// <param name="disposeLogs">Determines whether logs should be disposed when recording is stopped.</param>
		public abstract void StopRecorder(bool disposeLogs);

		/// <summary>
		/// Returns the data recorded so far even if recording is still going.
		/// </summary>
		/// <returns>Returns the logs that are recorded so far.</returns>
		public abstract LogGroup GetRecordedData();

		/// <summary>
		/// Returns an object containing information about device.
		/// </summary>
		/// <returns>Device Information.</returns>
		public abstract IDeviceInformation GetDeviceInformation();

		/// <summary>
		/// Initializes a new stance of any fast trending configuration equal to current configuration.
		/// </summary>
		/// <returns>A copy of current configuration.</returns>
		public virtual IFastTrendingConfiguration GetCurrentConfigurationClone()
		{
			return (IFastTrendingConfiguration) Configuration.Clone();
		}

		/// <summary>
		/// Object that specifies which objects should be LOCKED before accessing most configuration properties.
		/// </summary>
		protected readonly object LogsCollectionLocker = new object();

		/// <summary>
		/// Defines a Locking structure
		/// so that DataRecording cannot append any new data while the action is being performed.
		/// </summary>
		public void LockLogsCollection(Action specificAction)
		{
			lock (LogsCollectionLocker)
			{
				specificAction.Invoke();
			}
		}
	}
}
