using System.Collections.Generic;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Configuration class for FastTrendingRecorders.
	/// </summary>
	public abstract class FastTrendingConfiguration : IFastTrendingConfiguration
	{
		private readonly IFastTrendingRecorder _recorder;

		/// <summary>
		/// Returns the logical parent of this configuration.
		/// </summary>
		public IFastTrendingRecorder Recorder
		{
			get { return _recorder; }
		}

		/// <summary>
		/// The Id of the Device that owns the corresponding recorder.
		/// </summary>
		public string DeviceId
		{
			get { return _recorder.ParentDeviceId; }
		}

		/// <summary>
		/// The Id of the corresponding recorder.
		/// </summary>
		public int RecorderId
		{
			get { return _recorder.RecorderId; }
		}
		
		/// <summary>
		/// The interval between two consecutive samples of recordable items.
		/// </summary>
		public int SamplingInterval { get; set; }

		/// <summary>
		/// The interval between two consecutive appends of new values into the LogGroup.
		/// </summary>
		public int RefreshInterval { get; set; }

		/// <summary>
		/// Last known max log size. Used to distinguish between the two scenarios of MaxResolution regarding a recorder that is in stop mode.
		/// </summary>
		public int MaxLogSize { get; set; }

		/// <summary>
		/// All DataPoints associated with the Recorder to whom this configuration belongs.
		/// </summary>
		public IList<IListedDataPoint> RecordedDataPoints { get; protected set; }

		/// <summary>
		/// Constructor for use as a base constructor.
		/// </summary>
		/// <param name="recorder">The recorder that uses this Configuration.</param>
		protected FastTrendingConfiguration(IFastTrendingRecorder recorder)
		{
			RecordedDataPoints = new List<IListedDataPoint>();
			_recorder = recorder;
		}
		
		/// <summary>
		/// Compares another object to this object to determine if they are equal to one another.
		/// </summary>
		/// <param name="other">The object to compare to this configuration.</param>
		/// <returns>True where the other object is equal to this configuration.</returns>
		public abstract bool Equals(IFastTrendingConfiguration other);

		/// <summary>
		/// Copies this FastTrendingConfiguration and all its inner structures.
		/// </summary>
		/// <returns>The copied FastTrendingConfiguration.</returns>
		public abstract object Clone();
	}
}
