using System;

namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Provides additional configuration datafor fast trending events.
	/// </summary>
	public class FastTrendingConfigurationEventArgs : FastTrendingEventArgs
	{
		private readonly IFastTrendingConfiguration _configuration;
		private readonly bool _sampledItemsChanged;

		/// <summary>
		/// Returns the new recorder configuration.
		/// </summary>
		public IFastTrendingConfiguration Configuration
		{
			get { return _configuration; }
		}

		/// <summary>
		/// Returns a boolean indicating whether data group changed.
		/// When true, underlying device should preferably get a completely new answer from GetRecordableItems().
		/// </summary>
		public bool SampledItemsChanged
		{
			get { return _sampledItemsChanged; }
		}

		/// <summary>
		/// Intializes an instance of FastTrendingConfigurationEventArgs.
		/// </summary>
		/// <param name="recorder">Recorder that this event is about.</param>
		/// <param name="configuration">The new recorder configuration.</param>
		/// <param name="sampledItemsChanged">Whether the sampled items changed.</param>
		public FastTrendingConfigurationEventArgs(IFastTrendingRecorder recorder, IFastTrendingConfiguration configuration, bool sampledItemsChanged)
			: base(recorder)
		{
			if (configuration == null)
			{
				throw new ArgumentNullException("configuration");
			}
			_configuration = configuration;
			_sampledItemsChanged = sampledItemsChanged;
		}
	}
}
