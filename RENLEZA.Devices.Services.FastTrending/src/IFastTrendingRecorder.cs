using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Generic interface of a recorder that stores FastTrending data.
	/// Defines methods and properties that all types of Recorder classes must have.
	/// </summary>
	public interface IFastTrendingRecorder
	{
		/// <summary>
		/// The Id of the parent device.
		/// </summary>
		/// <remarks>
		/// This should be assigned when the recorder is constructed.
		/// </remarks>
		string ParentDeviceId { get; }

		/// <summary>
		/// The Id of the corresponding recorder.
		/// </summary>
		/// <remarks>
		/// This should be assigned when the recorder is constructed.
		/// </remarks>
		int RecorderId { get; }

		/// <summary>
		/// Name of the recorder.
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Minimum value for the refresh interval.
		/// </summary>
		int MinRefreshInterval { get; }

		/// <summary>
		/// Max buffer size that would cause the fast trending record to be logged periodically.
		/// </summary>
		int MaxBufferSize { get; }

		/// <summary>
		/// Minimum value for the sampling interval.
		/// </summary>
		int MinSamplingInterval { get; }

		/// <summary>
		/// Minimum value for the max log size.
		/// </summary>
		int MinLogSize { get; }

		/// <summary>
		/// Maximum number of data points that can be sampled by this recorder.
		/// </summary>
		int MaxRecordedDataPoints { get; }

		/// <summary>
		/// Indicates whether the recorder is currently recording.
		/// </summary>
		bool IsRecording { get; }

		/// <summary>
		/// Occurs after IsRecording changes.
		/// </summary>
		event EventHandler IsRecordingChanged;

		/// <summary>
		/// Starts recording the fast trending data.
		/// </summary>
		/// <param name="parentFolder">Log subdirectory in the main logging directory</param>
		void StartRecorder(string parentFolder);

		/// <summary>
		/// Stops recording the fast trending data.
		/// </summary>
		/// <param name="disposeLogs">Determines whether logs should be disposed when recording is stopped.</param>
		void StopRecorder(bool disposeLogs);

		/// <summary>
		/// Returns the data recorded so far even if recording is still going.
		/// </summary>
		/// <returns>Returns the logs that are recorded so far.</returns>
		LogGroup GetRecordedData();

		/// <summary>
		/// Returns a clone of the current configuration used by this recorder.
		/// </summary>
		/// <returns>Clone of the current configuration being used by this recorder.</returns>
		IFastTrendingConfiguration GetCurrentConfigurationClone();

		/// <summary>
		/// Returns an object containing information about device.
		/// </summary>
		/// <returns>Device Information.</returns>
		IDeviceInformation GetDeviceInformation();

		/// <summary>
		/// Defines a Locking structure
		/// so that DataRecording cannot append any new data while the action is being performed.
		/// </summary>
		void LockLogsCollection(Action specificAction);
	}
}
