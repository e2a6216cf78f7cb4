/*
 * Keeps each graph component's parent in step with its place in the list: inserted or replacing
 * items get the owner as parent, and removed or cleared items get null. Each change invalidates
 * the owner when there is one.
 */
using System.Collections.ObjectModel;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
	public class ComponentCollection<T> : Collection<T>
		where T : GraphComponent
	{
		private readonly GraphComponentContainer owner;

		protected GraphComponentContainer Owner { get { return owner; } }

		internal ComponentCollection(GraphComponentContainer parent)
		{
			owner = parent;
		}

		protected override void RemoveItem(int index)
		{
			var existing = this[index];
			// The parent is cleared while the item is still in the list.
			existing.SetParent(null);
			base.RemoveItem(index);
			if(owner != null)
			{
				owner.Invalidate();
			}
		}

		protected override void SetItem(int index, T item)
		{
			base.SetItem(index, item);
			item.SetParent(owner);
			if(owner != null)
			{
				owner.Invalidate();
			}
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			item.SetParent(owner);
			if(owner != null)
			{
				owner.Invalidate();
			}
		}

		protected override void ClearItems()
		{
			// Parents are cleared before base.ClearItems empties the list.
			foreach(var existing in this)
			{
				existing.SetParent(null);
			}
			base.ClearItems();
			if(owner != null)
			{
				owner.Invalidate();
			}
		}
	}
}
