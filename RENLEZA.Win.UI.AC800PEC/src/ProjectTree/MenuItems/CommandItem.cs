/*
 * Connects one menu item to a command. Bind hooks Click and Unbind removes it. Update sets the
 * item's visibility and, while it is visible, its enabled state from CanExecute.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems
{
    internal class CommandItem : MenuItemBase, ICommandItem
    {
        private readonly ICommand _command;

        public ICommand Command
        {
            get { return _command; }
        }

        public CommandItem(ToolStripMenuItem item, ICommand command)
            : base(item)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            _command = command;
        }

        public override void Update()
        {
            base.Update();
            if (IsVisible)
            {
                // A hidden item keeps its previous Enabled value.
                Item.Enabled = _command.CanExecute;
            }
        }

        public override void Bind()
        {
            // Each Bind must be paired with an Unbind. Two Binds attach the handler twice, and a
            // click then runs the command twice.
            Item.Click += ItemClick;
        }

        private void ItemClick(object sender, EventArgs e)
        {
            // The item is normally disabled by Update, but a click while CanExecute is false
            // throws rather than silently doing nothing.
            if (!_command.CanExecute)
            {
                throw new InvalidOperationException("Command cannot be executed");
            }
            _command.Execute();
        }

        public override void Unbind()
        {
            Item.Click -= ItemClick;
        }
    }
}
