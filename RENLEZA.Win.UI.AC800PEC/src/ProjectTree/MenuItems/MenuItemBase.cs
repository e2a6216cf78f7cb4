/*
 * Wraps a required ToolStripMenuItem. Its key is the item's Name. Update copies IsVisible onto the
 * item, and subclasses supply event binding.
 */
using System;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
    internal abstract class MenuItemBase : IMenuItem
    {
        private readonly ToolStripMenuItem _item;

        protected ToolStripMenuItem Item
        {
            get { return _item; }
        }

        public string Key
        {
            get { return _item.Name; }
        }

        public virtual bool IsVisible
        {
            // Always true here, so unless a subclass overrides it, Update shows the item.
            get { return true; }
        }

        public abstract void Bind();
        public abstract void Unbind();

        public virtual void Update()
        {
            // Sets only Visible. Subclasses add their own refresh logic after calling this.
            _item.Visible = IsVisible;
        }

        protected MenuItemBase(ToolStripMenuItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            _item = item;
        }
    }
}
