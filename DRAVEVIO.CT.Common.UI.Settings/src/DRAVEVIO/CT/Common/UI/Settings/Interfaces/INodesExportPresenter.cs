/*
 * Declares a presenter that exposes the provider of selected migration export entries.
 */
using System.Windows.Forms;

using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.Common.UI.Settings.Interfaces
{
	public interface INodesExportPresenter
	{
		IMigrationExportEntriesProvider ExportEntriesProvider { get; }
	}
}
