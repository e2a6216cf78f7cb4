using System;

namespace Taldaza.Plugins.Common.Settings.Xml.Model {
	/// <summary>
	/// Provider for TALDAZA configurations.
	/// </summary>
	public interface ITaldazaConfigurationProvider {
		/// <summary>
		/// Gets the TALDAZA configuration location.
		/// </summary>
		/// <returns>The TALDAZA configuration location.</returns>
		Uri GetConfigurationLocation();
	}
}
