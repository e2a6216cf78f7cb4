using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Represents the result of a FastTrendingConfiguration request.
	/// </summary>
	[Serializable]
	public class ConfigurationRequestResult
	{
		private readonly IFastTrendingRecorder _recorder;
		private readonly DataRequestStatus _status;


		/// <summary>
		/// Gets status of a FastTrendingConfiguration request.
		/// </summary>
		public DataRequestStatus Status
		{
			get { return _status; }
		}

		/// <summary>
		/// The recorder that the corresponding configuration request was intended for.
		/// </summary>
		public IFastTrendingRecorder Recorder
		{
			get { return _recorder; }
		}

		/// <summary>
		/// Initializes an object of type ConfigurationRequestResult starting with a recorder to store the results on.
		/// </summary>
		/// <param name="recorder">Recorder configured by a configuration request.</param>
		/// <param name="status">Configuration request's status.</param>
		public ConfigurationRequestResult(IFastTrendingRecorder recorder, DataRequestStatus status)
		{
			_recorder = recorder;
			_status = status;
		}

		/// <summary>
		/// For serialization purposes.
		/// </summary>
		public ConfigurationRequestResult()
		{
		}
	}
}
