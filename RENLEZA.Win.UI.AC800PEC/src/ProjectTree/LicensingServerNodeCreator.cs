/*
 * Creates the top-level node for floating license servers, backed by a container of server
 * addresses. One context menu goes to this node, and the other goes to the handler for use on its
 * child server nodes.
 */
using System;
using PECConfigurator.BL.Core.Target.Services;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class LicensingServerNodeCreator
    {
        /// <summary>
        /// Key of the created parent node. The visible text is separate.
        /// </summary>
        public const string FlsKey = "FLS";
        private readonly FloatingServerContextMenus _contextMenus;

        public LicensingServerNodeCreator(FloatingServerContextMenus contextMenus)
        {
            if (contextMenus == null)
                throw new ArgumentNullException("contextMenus");

            _contextMenus = contextMenus;
        }

        public ProjectTreeNode Create(IFlsIpAddressesContainer container)
        {
            if (container == null)
                throw new ArgumentNullException("container");

            // Root becomes the menu of each child server node, while ServerMenu, assigned below,
            // is this node's own menu. That own menu must contain the item named
            // addFloatingLicenseServerToolStripMenuItem.
            var nodeHandler = new FltLicSrvsNodeHandler(container, _contextMenus.Root);

            return new ProjectTreeNode(nodeHandler, FlsKey, "Floating License Servers")
                       {
                           ContextMenuStrip = _contextMenus.ServerMenu,
                           ImageKey = @"LicensingServers.png",
                           SelectedImageKey = @"LicensingServers.png"
                       };
        }
    }
}
