using System.Collections.Generic;
using RENLEZA.Win.UI.Modules.Trending;

namespace RENLEZA.Devices.Services.SlowTrending
{
	/// <summary>
	/// Interface for saving and loading autorestart configurations
	/// </summary>
	public interface IAutorestartConfigurationLoader
	{
		/// <summary>
		/// Saves specified configuration
		/// </summary>
		/// <param name="configuration">configuration to save</param>
		void SaveAutorestartConfiguration(TrendConfiguration configuration);

		/// <summary>
		/// Loads autorestart configurations
		/// </summary>
		/// <returns>Dictionary with keys configuration list with same names (original name and names of remotes)</returns>
		IDictionary<string, TrendConfigurationCollection> LoadConfigurations();
	}

	/// <summary>
	/// Interface for loaders reading configurations from a folder
	/// </summary>
	public interface IAutorestartConfigurationFromDiskLoader : IAutorestartConfigurationLoader
	{
		#region Properties

		/// <summary>
		///     Folder containing autorestart configurations
		/// </summary>
		string ConfigurationsFolder { set; }

		#endregion
	}
}
