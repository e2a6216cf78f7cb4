namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
	/// <summary>
	/// Represents an item in a context menu. Some items
	/// contain other items.
	/// </summary>
	public interface IMenuItem
	{
		#region Public Properties

		/// <summary>
		/// Gets a unique key for this item.
		/// </summary>
		string Key { get; }

		/// <summary>
		/// Gets whether this item is currently possible to show in a menu
		/// or not.
		/// </summary>
		bool IsVisible { get; }

		#endregion Public Properties

		/// <summary>
		/// Updates the state of this item.
		/// </summary>
		void Update();

		void Bind();

		void Unbind();
	}
}
