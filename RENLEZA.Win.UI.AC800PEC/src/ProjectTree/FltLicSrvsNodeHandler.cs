/*
 * Manages the parent node that lists floating license servers. When Node is set, one child node is
 * created for each address held by the container. The add command shows an address dialog,
 * registers the entered address and adds a child node for it. Each child's remove command
 * unregisters its address and removes its node. The container and the tree are therefore kept in
 * step through these two paths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;
using PECConfigurator.BL.Core.Target.Services;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    internal class FltLicSrvsNodeHandler : ContextMenuNodeHandler
    {
        private readonly IFlsIpAddressesContainer _licensingService;
        private readonly ContextMenuStrip _licensingServer;
        private readonly ICommand _addFloatingLicenseServerCommand;

        public FltLicSrvsNodeHandler(
            IFlsIpAddressesContainer licensingService,
            ContextMenuStrip licensingServer)
        {
            if (licensingService == null)
                throw new ArgumentNullException("licensingService");
            if (licensingServer == null)
                throw new ArgumentNullException("licensingServer");

            _licensingService = licensingService;
            _licensingServer = licensingServer;
            // The add command is created once, in the constructor, so the items group always binds
            // this same instance.
            _addFloatingLicenseServerCommand = new InjectedCommand(RegisterFloatingLicenseServers);
        }

        public override TreeNode Node
        {
            protected get { return base.Node; }
            set
            {
                base.Node = value;
                // Runs after base.Node has hooked selection and built the items group. Every later
                // assignment of Node inserts the children again.
                Initialize();
            }
        }

        private void Initialize()
        {
            var addresses = _licensingService.GetAddresses();
            foreach (var item in addresses)
            {
                AddFls(item);
            }
        }

        private void AddFls(string floatingLicenseServer)
        {
            // Each child gets a remove command that has its own address captured. The address
            // serves as both the second and the third argument of ProjectTreeNode.
            var handler = new FltLicSrvNodeHandler(CreateRemoveCommand(floatingLicenseServer));
            InsertNode(
                new ProjectTreeNode(handler, floatingLicenseServer, floatingLicenseServer)
                    {
                        ContextMenuStrip = _licensingServer,
                        SelectedImageKey = @"LicensingServer.png",
                        ImageKey = @"LicensingServer.png"
                    });
        }

        private void RegisterFloatingLicenseServers()
        {
            using (var form = new IpAddressForm())
            {
                // Cancelling or closing the dialog leaves both the container and the tree
                // unchanged.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The address text is registered first and then shown, so the node appears only
                // once Register has returned without throwing.
                var address = form.IpAddress.ToString();
                _licensingService.Register(address);
                AddFls(address);
            }
        }

        private ICommand CreateRemoveCommand(string floatingLicenseServer)
        {
            return new InjectedCommand(
                () =>
                {
                    // Unregistering comes first. If it throws, the node stays in the tree,
                    // matching the container.
                    _licensingService.Unregister(floatingLicenseServer);
                    // The key is the same address string that AddFls gave the node.
                    RemoveNode(floatingLicenseServer);
                });
        }

        protected override IItemsGroup ItemsGroup
        {
            get
            {
                return new ContextMenuItemsGroup(
                           Node.ContextMenuStrip,
                           this.ToItems(
                               new Dictionary<string, ICommand>
                                   {
                                       {
                                           "addFloatingLicenseServerToolStripMenuItem",
                                           _addFloatingLicenseServerCommand
                                           }
                                   }));
            }
        }
    }
}
