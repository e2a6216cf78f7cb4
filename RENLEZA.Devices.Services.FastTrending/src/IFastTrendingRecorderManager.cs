using System;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;


namespace RENLEZA.Devices.Services.FastTrending
{
	/// <summary>
	/// Generic interface for classes that manage FastTrending operations.
	/// Defines methods and properties that all types of Manager classes must have.
	/// </summary>
	public interface IFastTrendingRecorderManager : IDeviceService
	{
		/// <summary>
		/// Occurs after one or more configuration properties have changed in a recorder.
		/// </summary>
		event EventHandler<FastTrendingConfigurationEventArgs> RecorderConfigurationChanged;

		/// <summary>
		/// Returns a copy of the list of recorders that this device supports.
		/// </summary>
		/// <returns>The list of recorders.</returns>
		FastTrendingRecorderCollection GetRecorders();

		/// <summary>
		/// Returns the current settings for the recording engine.
		/// </summary>
		/// <returns>Current settings for the recording engine.</returns>
		IDataPointGroup GetRecordableItems();

		/// <summary>
		/// Sets the specified configuration to the inner recorder it refers to.
		/// </summary>
		/// <param name="configuration">Configuration that contains changes.</param>
		/// <param name="callback">Callback that is called after setting the configuration to the inner recorder.</param>
		void SetConfiguration(IFastTrendingConfiguration configuration, FastTrendingConfigurationStatusHandler callback);
	}
}
