using Taldaza.Plugins.Common.Settings.Xml;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace DRAVEVIO.CT.Common.UI.Settings
{
	/// <summary>
	/// Represents the basic interface of classes that are responsible for exporting configurations.
	/// </summary>
	public interface ISettingsExporter
	{
		/// <summary>
		/// Exports the configurations.
		/// </summary>
		/// <param name="exportStreamProvider">The provider for the data stream where the exported configurations are stored into.</param>
		/// <param name="migrationExportEntriesProvider">The provider for selected migration export entries.</param>
		/// <returns>True if the configuration have been successfully exported; otherwise false.</returns>
		bool Export(IExportStreamProvider exportStreamProvider, IMigrationExportEntriesProvider migrationExportEntriesProvider);
	}
}
