/*
 * Builds the context-menu behaviour of a card node in the project tree. Two wizard commands are
 * paired with menu items that are looked up by name in the node's own context menu. The resulting
 * group goes to the base handler, which binds it while the node is selected and unbinds it when
 * the selection moves away.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class CmCardNodeHandler : ContextMenuNodeHandler
    {
        private readonly ICommand _featuresWizardCommand;
        private readonly ICommand _firmwareWizardCommand;

        /// <summary>
        /// Both commands are required. A null argument throws at once, so a click can never reach a
        /// missing command.
        /// </summary>
        public CmCardNodeHandler(ICommand featuresWizardCommand, ICommand firmwareWizardCommand)
        {
            if (featuresWizardCommand == null)
                throw new ArgumentNullException("featuresWizardCommand");
            if (firmwareWizardCommand == null)
                throw new ArgumentNullException("firmwareWizardCommand");

            _featuresWizardCommand = featuresWizardCommand;
            _firmwareWizardCommand = firmwareWizardCommand;
        }

        protected override IItemsGroup ItemsGroup
        {
            get
            {
                // A new group is built on every read, but the base reads it only once, when Node
                // is set. At that point Node.ContextMenuStrip must already contain items with both
                // names.
                return new ContextMenuItemsGroup(
                           Node.ContextMenuStrip,
                           this.ToItems(
                               new Dictionary<string, ICommand>
                                   {
                                       {
                                           "featuresWizardCmCardToolStripMenuItem",
                                           _featuresWizardCommand
                                           },
                                       {
                                           "firmwareWizardCmCardToolStripMenuItem",
                                           _firmwareWizardCommand
                                           }
                                   }));
            }
        }
    }
}
