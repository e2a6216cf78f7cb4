/*
 * Parent node for virtual targets in the project tree. Its context menu offers adding a virtual
 * controller and importing a project, each built from lazily resolved helpers when clicked. The
 * target list's events create a child node per virtual target, with a remove command that goes
 * through the base's registry-backed removal. Selecting this node reports the virtual target node
 * type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject;
using RENLEZA.Win.UI.Common;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree.VirtualProjectTree
{
    internal class VirtualParentNodeHandler : MainParentNodeHandler<IVirtualCombinedPecTarget>
    {
        /// <summary>
        /// These helpers are Lazy, so nothing is resolved until a menu command actually runs.
        /// </summary>
        private readonly Lazy<IBatchProjectReader> _batchProjectReader;
        private readonly Lazy<VirtualController.BatchProjectDirectoryHelper> _batchProjectDirectoryHelper;
        private readonly Lazy<IDeviceRegistry> _deviceRegistry;

        public VirtualParentNodeHandler(
            IReadOnlyPecTargetList pecTargetList,
            CtRegistryHandler<IVirtualCombinedPecTarget> registryHandler,
            ContextMenuStrip contextMenuForChildren,
            Lazy<IBatchProjectReader> batchProjectReader,
            Lazy<VirtualController.BatchProjectDirectoryHelper> batchProjectDirectoryHelper,
            Lazy<IDeviceRegistry> deviceRegistry,
            IDialogsService dialogsService)
                : base(pecTargetList, registryHandler, contextMenuForChildren, dialogsService)
        {
            if (batchProjectReader == null)
                throw new ArgumentNullException("batchProjectReader");
            if (batchProjectDirectoryHelper == null)
                throw new ArgumentNullException("batchProjectDirectoryHelper");
            if(deviceRegistry == null)
                throw new ArgumentNullException("deviceRegistry");
            if(dialogsService == null)
                throw new ArgumentNullException("dialogsService");

            _batchProjectReader = batchProjectReader;
            _batchProjectDirectoryHelper = batchProjectDirectoryHelper;
            _deviceRegistry = deviceRegistry;
        }

        protected override IItemsGroup ItemsGroup
        {
            get
            {
                // The pairs become a name-to-command dictionary. A repeated name would make
                // ToDictionary throw. Both names must exist in Node.ContextMenuStrip.
                return new ContextMenuItemsGroup(
                    Node.ContextMenuStrip,
                    this.ToItems(
                    new[]
                    {
                        new {Name = "contextMenuAddVirtualDeviceTool", Command =
                            new InjectedCommand(AddVirtualController)},
                        new {Name = "contextMenuImportProject", Command =
                            new InjectedCommand(ImportVirtualDeviceProject)}
                    }.ToDictionary(item => item.Name, item => (ICommand) item.Command)));
            }
        }

        private void AddVirtualController()
        {
            // The caption and a deferred action are passed to ExecuteSth. A new creator object is
            // built each time the action runs.
            ExecuteSth(
                "Add new Virtual Device",
                () =>
                {
                    var createVirtualController = new VirtualController.CreateNewVirtualController(RegistryHandler, _batchProjectDirectoryHelper, DialogsService);
                    createVirtualController.Execute();
                });
        }

        private void ImportVirtualDeviceProject()
        {
            ExecuteSth(
                "Import Project",
                () =>
                {
                    // Receives the Lazy wrappers, not their values, so resolving them is left to
                    // the importer.
                    var projektname = new VirtualController.BatchProjectImporter(
                        RegistryHandler,
                        _batchProjectReader,
                        _batchProjectDirectoryHelper,
                        _deviceRegistry,
                        DialogsService);
                    projektname.Execute();
                });
        }

        protected override ProjectTreeNode CreateTargetNode(
            IVirtualCombinedPecTarget combinedPecTarget)
        {
            // The key is the combined target's Identification, the same value the base uses on
            // Remove. The displayed text is the inner PecTarget's Identification.
            return new ProjectTreeNode(
                                new VirtualTargetNodeHandler(
                                    combinedPecTarget,
                                    CreateInternalRemoveCommand(combinedPecTarget),
                                    DialogsService),
                                combinedPecTarget.Identification,
                                combinedPecTarget.PecTarget.Identification);
        }

        private ICommand CreateInternalRemoveCommand(IVirtualCombinedPecTarget combinedPecTarget)
        {
            // The base's remove command is created only when executed, so a fresh instance handles
            // each removal.
            return new InjectedCommand(() => CreateRemoveCommand(combinedPecTarget).Execute());
        }

        public override RENLEZA.Win.UI.AC800PEC.Navigation.SelectionParams GetSelectionParams()
        {
            // The selection is built from the node text, with null as the second argument of the
            // combined target.
            return new RENLEZA.Win.UI.AC800PEC.Navigation.SelectionParams
                       {
                           Type = PECConfigurator.BL.Core.TargetType.VirtualTargetNode,
                           CombinedPecTarget = new CombinedPecTarget(Node.Text, null)
                       };
        }
    }
}
