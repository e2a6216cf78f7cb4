using System;
using RENLEZA.Core.Platform;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Provides additional fast trending data for fast trending events.
	/// </summary>
	public class FastTrendingDataEventArgs : FastTrendingEventArgs
	{
		private readonly DateTime _firstSample;
		private readonly DateTime _lastSample;
		private readonly LogGroup _data;

		/// <summary>
		/// Returns the DateTime of the first sample recorded.
		/// </summary>
		public DateTime FirstSample
		{
			get { return _firstSample; }
		}

		/// <summary>
		/// Returns the DateTime of the last sample recorded.
		/// </summary>
		public DateTime LastSample
		{
			get { return _lastSample; }
		}

		/// <summary>
		/// Returns the log group containing the corresponding data.
		/// </summary>
		public LogGroup Data
		{
			get { return _data; }
		}

		/// <summary>
		/// Intializes an instance of FastTrendingDataEventArgs.
		/// </summary>
		/// <param name="recorder">Recorder that this event is about.</param>
		/// <param name="data">Recorded fast trending data.</param>
		/// <param name="firstSample">Sample time of first recorded data.</param>
		/// <param name="lastSample">Sample time of last recorded data.</param>
		public FastTrendingDataEventArgs(IFastTrendingRecorder recorder, LogGroup data, DateTime firstSample, DateTime lastSample)
			: base(recorder)
		{
			_data = data;
			_firstSample = firstSample;
			_lastSample = lastSample;
		}
	}
}
