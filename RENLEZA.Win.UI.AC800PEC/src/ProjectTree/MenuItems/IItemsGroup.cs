/*
 * Defines a menu item that holds other menu items as its sub-items.
 */
using System.Collections.Generic;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
	public interface IItemsGroup : IMenuItem
	{
		#region Properties

		ICollection<IMenuItem> SubItems { get; }

		#endregion
	}
}
