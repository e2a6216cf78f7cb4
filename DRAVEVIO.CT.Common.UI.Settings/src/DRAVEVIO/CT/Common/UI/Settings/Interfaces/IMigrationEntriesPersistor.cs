/*
 * Declares a contract for writing a set of migration export entries into a given stream.
 */
using System.Collections.Generic;
using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.Common.UI.Settings.Interfaces
{
	public interface IMigrationEntriesPersistor
	{
		void PersistMigrationEntries(IEnumerable<IMigrationExportEntry> exports, System.IO.Stream exportStream);
	}
}
