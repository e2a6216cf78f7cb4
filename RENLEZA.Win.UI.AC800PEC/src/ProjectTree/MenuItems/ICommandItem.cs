namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
	/// <summary>
	/// Represents a command item for a context menu.
	/// </summary>
	public interface ICommandItem : IMenuItem
	{
		/// <summary>
		/// Gets the command associated with this item.
		/// </summary>
		Commands.ICommand Command { get; }
	}
}
