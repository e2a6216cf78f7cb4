using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.Common.UI.Settings
{
	///<summary>
	/// Represents metadata information about migration entires.
	///</summary>
	public interface IMigrationEntryMetadata
	{
		/// <summary>
		/// Gets the file name for which this migration entry is created for.
		/// </summary>
		string FileName { get; }

		/// <summary>
		/// Gets the folder for which this migration entry is created for.
		/// </summary>
		string Folder { get; }
	}
}
