using System.Collections.Generic;
using System.Xml.Linq;
using RENLEZA.Core.Common.DSManager;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Win.UI.Modules.Trending;

namespace RENLEZA.Devices.Services.SlowTrending
{
	/// <summary>
	/// Interface for slow trend service not device specific
	/// </summary>
	public interface ISlowTrendingServiceNoDevice : ILoggingModule
	{
		#region public methods

		/// <summary>
		/// Returns supported types, that will be displayed in data tree
		/// </summary>
		/// <returns>List of types</returns>
		IEnumerable<CTDataType> GetSupportedTypes();

		/// <summary>
		/// Gets all trend configurations
		/// </summary>
		/// <returns>List of all trend configuration</returns>
		IEnumerable<TrendConfiguration> GetAllConfigurations();

		/// <summary>
		/// Gets configurations for devices
		/// </summary>
		/// <returns>Configurations for devices order by device names</returns>
		IDictionary<string, TrendConfigurationCollection> GetConfigurationsForDevices();

		/// <summary>
		/// Creates new configuration
		/// </summary>
		/// <param name="deviceInfo">Device info to create configuration for</param>
		/// <param name="tabIndex">index of tab</param>
		/// <returns>Trend configuration</returns>
		TrendConfiguration CreateConfiguration(IDeviceInformation deviceInfo, int tabIndex);

		/// <summary>
		/// Creates new configuration.
		/// </summary>
		/// <param name="deviceInfo">Device info to create configuration for</param>
		/// <param name="tabIndex">Index of tab</param>
		/// <param name="formatSettings"> Element that contains settings for format</param>
		/// <returns>Trend configuration</returns>
		TrendConfiguration CreateConfiguration(IDeviceInformation deviceInfo, int tabIndex, XElement formatSettings);

		/// <summary>
		/// Updates configuration. Used for updating datapoints in configuration
		/// </summary>
		/// <param name="configuration">Configuration to update</param>
		/// <param name="addedItems">Items that were added</param>
		/// <param name="removedItems">Items that were removed</param>
		void UpdateConfiguration(TrendConfiguration configuration, IList<MonitoredItem> addedItems, IEnumerable<MonitoredItem> removedItems);

		/// <summary>
		/// Loads logged data to the configuration
		/// </summary>
		/// <param name="configuration">Configuration to retrieve</param>
		void StartMonitoringFromLocalData(TrendConfiguration configuration);

		/// <summary>
		/// Restarts recording in slow trends
		/// </summary>
		/// <param name="configuration">Configuration to restart recording</param>
		void RestartRecording(TrendConfiguration configuration);

		/// <summary>
		/// Stops recording in slow trends
		/// </summary>
		/// <param name="configuration">Configuration to stop monitoring for</param>
		void StopRecording(TrendConfiguration configuration);

		/// <summary>
		/// Dispose slow trends
		/// </summary>
		/// <param name="configuration">Dispose trend</param>
		void DisposeConfiguration(TrendConfiguration configuration);

		/// <summary>
		/// Save autorestart configuration
		/// </summary>
		/// <param name="configuration">Configuration to save</param>
		void SaveAutorestartConfiguration(TrendConfiguration configuration);

		#endregion
	}
}
