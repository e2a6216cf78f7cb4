/*
 * Base class for a menu item that owns sub-items. Bind, Unbind and Update are forwarded to every
 * sub-item in the order they were given.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
    internal abstract class ItemsGroup : MenuItemBase, IItemsGroup
    {
        private readonly List<IMenuItem> _items;

        public ICollection<IMenuItem> SubItems
        {
            get { return _items; }
        }
        protected ItemsGroup(ToolStripMenuItem item, IEnumerable<IMenuItem> items)
            : base(item)
        {
            // Copying forces a lazy sequence to run exactly once. For ToItems this means the
            // CommandItems are created here and reused for the life of the group.
            _items = new List<IMenuItem>(items);
            
        }

        public override void Bind()
        {
            foreach (var item in SubItems)
            {
                item.Bind();
            }
        }

        public override void Unbind()
        {
            foreach (var item in SubItems)
            {
                item.Unbind();
            }
        }

        public override void Update()
        {
            // The group's own item is updated first, then each sub-item in order.
            base.Update();
            foreach (var item in _items)
            {
                item.Update();
            }
        }
    }
}
