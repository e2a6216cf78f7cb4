using System.Collections.Generic;

namespace DRAVEVIO.CT.Common.UI.Settings.Interfaces
{
	///<summary>
	/// Represents the interface of a settings reader.
	///</summary>
	public interface IImportSettingsReader
	{
		///<summary>
		/// Reads the available settings entries.
		///</summary>
		///<returns>Return an enumeration of migration import entries that represent the available entries.</returns>
		IEnumerable<IMigrationImportEntry> GetSettingsToImport();
	}
}
