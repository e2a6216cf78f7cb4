using System;

namespace DRAVEVIO.CT.Common.UI.Settings.Interfaces
{
	///<summary>
	/// Represents a migration import entry.
	///</summary>
	public interface IMigrationImportEntry : IDisposable
	{
		///<summary>
		/// Imports the data associated with this migration entry to its target.
		///</summary>
		///<returns>Returns true if the data could be imported successfully; otherwise false.</returns>
		bool Import();
	}
}
