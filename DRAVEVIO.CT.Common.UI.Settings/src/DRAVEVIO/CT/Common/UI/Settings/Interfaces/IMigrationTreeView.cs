/*
 * Declares a tree view abstraction whose nodes are created by name and expose text, check and
 * enabled state.
 */
namespace DRAVEVIO.CT.Common.UI.Settings.Interfaces
{
	public interface IMigrationTreeView
	{
		INode CreateNewNode(string name);

		void Refresh();
	}

	public interface INode
	{
		string Text { get; set; }
		bool Checked { get; set; }
		bool Enabled { get; set; }

		INode CreateChild(string name);
	}
}
