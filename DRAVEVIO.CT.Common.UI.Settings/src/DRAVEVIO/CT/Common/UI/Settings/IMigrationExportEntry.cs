namespace DRAVEVIO.CT.Common.UI.Settings
{
	///<summary>
	/// Represents a migration export entry.
	///</summary>
	public interface IMigrationExportEntry : IMigrationEntryMetadata
	{
		/// <summary>
		/// Opens a stream to read the data that shall be exported.
		/// </summary>
		/// <returns>A stream that can be used to read the configuration data.</returns>
		System.IO.Stream OpenExportStream();
	}
}
