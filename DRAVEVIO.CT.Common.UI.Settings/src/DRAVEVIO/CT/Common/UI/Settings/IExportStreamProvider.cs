namespace DRAVEVIO.CT.Common.UI.Settings
{
	///<summary>
	/// Represents a provider for writable stream instances used for exporting configurations.
	///</summary>
	public interface IExportStreamProvider
	{
		/// <summary>
		/// Opens the export stream.
		/// </summary>
		/// <returns>Returns a writable stream used for exporting the configurations.</returns>
		System.IO.Stream OpenExportStream();
	}
}
