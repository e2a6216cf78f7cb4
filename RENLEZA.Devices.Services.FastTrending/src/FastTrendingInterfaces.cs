using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Handler for fast trending configuration requests.
	/// </summary>
	/// <param name="requestResult">Configuration request result data.</param>
	public delegate void FastTrendingConfigurationStatusHandler(ConfigurationRequestResult requestResult);

	/// <summary>
	/// Generic interface of a FastTrendingConfiguration.
	/// Defines methods and properties that all types of Configuration classes must have.
	/// </summary>
	public interface IFastTrendingConfiguration : IEquatable<IFastTrendingConfiguration>, ICloneable
	{
		/// <summary>
		/// The Id of the Device that owns the corresponding recorder.
		/// </summary>
		string DeviceId { get; }

		/// <summary>
		/// The Id of the corresponding recorder.
		/// </summary>
		int RecorderId { get; }

		/// <summary>
		/// The interval between two consecutive samples of recordable items.
		/// </summary>
		int SamplingInterval { get; set; }

		/// <summary>
		/// The interval between two consecutive appends of new values into the LogGroup.
		/// </summary>
		int RefreshInterval { get; set; }
		
		/// <summary>
		/// Last known max log size. Used to distinguish between the two scenarios of MaxResolution regarding a recorder that is in stop mode.
		/// </summary>
		int MaxLogSize { get; set; }
		
		/// <summary>
		/// All DataPoints associated with the Recorder to whom this configuration belongs.
		/// </summary>
		IList<IListedDataPoint> RecordedDataPoints { get; }
	}
}
