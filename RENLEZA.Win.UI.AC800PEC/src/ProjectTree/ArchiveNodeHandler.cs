/*
 * Runs the project-tree node for an archive target. It lazily builds the archive's context menu
 * and keeps child nodes in step with the controllers related to the archive and with the floating
 * license server service. It also routes drag-drop and the Delete key to the upload and remove
 * commands. The constructor subscribes to the related-target list and adds the license node if
 * that service already exists; Dispose unsubscribes. The system download, backup and reboot
 * entries share one enablement flag, which the nested ContextMenuContext recomputes on each
 * Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.PecTool.UI.Setting;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.AC800PEC.Licensing;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;
using RENLEZA.Win.UI.AC800PEC.SystemDownload;
using RENLEZA.Win.UI.Common;
using Infragistics.Win.UltraWinGrid;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.Services;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    /// <summary>
    /// Through the generic argument, CombinedPecTarget is typed as the archive interface, so
    /// RelatedPecs, HasAnyRelations and the relation methods are available throughout.
    /// </summary>
    internal class ArchiveNodeHandler : PecTargetNodeHandler<DRAVEVIO.CT.PecTool.Core.Target.IArchiveCombinedPecTarget>
    {
        private readonly SystemDownloadManager _systemDownloadManager;
        private readonly IReadOnlyPecTargetList _pecTargetList;
        private readonly UploadControllerToArchiveInstallerFormService _fixedUploadService;
        private readonly ArchiveInstallerFormService _customizableInstallerService;
        private readonly RebootFormService _rebootFormService;
        private readonly SystemBackupService _systemBackupService;
        private readonly SystemDownloadFormService _systemDownloadFormService;
        /// <summary>
        /// Created on the first ItemsGroup read and then cached; the system download, backup and
        /// reboot predicates read IsSystemDownloadEnabled through this field, so they only work
        /// once the group exists.
        /// </summary>
        private ContextMenuContext _contextMenuContext;
        private readonly ICommand _storeConfigurationCommand;
        private readonly ICommand _reloadConfigurationCommand;
        private readonly ICommand _removeCommand;
        private readonly ArchiveContextMenus _archiveMenus;

        public override TreeNode Node
        {
            protected get
            {
                return base.Node;
            }
            // Adds a child for every controller already related when the node is assigned, because
            // the TargetListEvent subscription only reports later adds and removes.
            set
            {
                base.Node = value;
                foreach (var relatedPec in CombinedPecTarget.RelatedPecs.Values)
                {
                    AddRelationNode(relatedPec);
                }
            }
        }

        protected override IItemsGroup ItemsGroup
        {
            get
            {
                // Built once on first access, so Node and its ContextMenuStrip must already be
                // set. Each key names a menu item bound to a command. The three system entries
                // share the IsSystemDownloadEnabled predicate; their lambdas read
                // _contextMenuContext only when evaluated, after the ?? assignment has stored it.
                return _contextMenuContext ?? (_contextMenuContext = new ContextMenuContext(Node.ContextMenuStrip,
                    CombinedPecTarget,
                    _systemDownloadManager,
                    this.ToItems(new Dictionary<string, ICommand>()
                    {
                        {"contextMenuStoreConfigurationToTargetArchive", _storeConfigurationCommand},
                        {"contextMenuReloadConfigurationFromTargetArchive", _reloadConfigurationCommand},
                        {"contextMenuUploadConfigurationToArchive", CreateCommand(_customizableInstallerService.ShowUploadForm)},
                        {"contextMenuDownloadArchiveToTarget", CreateCommand(_customizableInstallerService.ShowDownloadForm)},
                        {"contextMenuDownloadFirmwareToTarget", CreateCommand(_customizableInstallerService.ShowDownloadFirmwareForm)},
                        {"contextMenuArchiveSimulinkDownload", CreateCommand(_customizableInstallerService.ShowSimulinkDownloadForm)},
                        {"contextMenuRemoveArchiveFromProject", _removeCommand},
                        {
                            "contextMenuArchiveSystemDownload", CreateCommand(() => _contextMenuContext.IsSystemDownloadEnabled,
                                SystemDownload)
                        },
                        {
                            "contextMenuArchiveSystemBackup", CreateCommand(() => _contextMenuContext.IsSystemDownloadEnabled,
                                SystemBackup)
                        },
                        {
                            "contextMenuArchiveSystemReboot", CreateCommand(() => _contextMenuContext.IsSystemDownloadEnabled,
                                SystemReboot)
                        },
                        {"openContainingFolderToolStripMenuItem", new InjectedCommand(OpenContainingFolder)},
                        {"contextMenuAssignController", new InjectedCommand(AssignController)},
                        {"contextMenuArchiveFeatureLists", new InjectedCommand(CanManageFeatureLists, ManageFeatureLists)}
                    })));
            }
        }

        /// <summary>
        /// Enables the feature lists entry only when this archive's services provider currently
        /// supplies the management service.
        /// </summary>
        private bool CanManageFeatureLists()
        {
            return PecTarget.ServicesProvider.GetService<IFeatureListsManagementService>() != null;
        }

        /// <summary>
        /// Queries the service again at click time and shows the management view modally, with a
        /// view model built from that service and the dialogs service.
        /// </summary>
        private void ManageFeatureLists()
        {
            var service = PecTarget.ServicesProvider.GetService<IFeatureListsManagementService>();
            var view = new FeatureListsManagementView()
            {
                DataContext = new FeatureListsManagementViewModel(service, DialogsService)
            };
            view.ShowDialog();
        }

        /// <summary>
        /// Every dependency is null-checked before any field is set, so a failed check leaves no
        /// subscription behind. dialogsService is passed to the base constructor first and only
        /// checked afterwards.
        /// </summary>
        public ArchiveNodeHandler(DRAVEVIO.CT.PecTool.Core.Target.IArchiveCombinedPecTarget combinedPecTarget,
                                      SystemDownloadManager systemDownloadManager,
                                      IReadOnlyPecTargetList pecTargetList,
                                      UploadControllerToArchiveInstallerFormService fixedUploadService,
                                      ArchiveInstallerFormService customizableInstallerService,
                                      RebootFormService rebootFormService,
                                      SystemBackupService systemBackupService, 
                                      SystemDownloadFormService systemDownloadFormService, 
                                      ICommand storeConfigurationCommand, 
                                      ICommand reloadConfigurationCommand,
                                      ICommand removeCommand, 
                                      ArchiveContextMenus archiveMenus,
                                      IDialogsService dialogsService)
            : base(combinedPecTarget, dialogsService)
        {
            if (systemDownloadManager == null)
            {
                throw new ArgumentNullException("systemDownloadManager");
            }
            if (pecTargetList == null)
            {
                throw new ArgumentNullException("pecTargetList");
            }
            if (fixedUploadService == null)
            {
                throw new ArgumentNullException("fixedUploadService");
            }
            if (customizableInstallerService == null)
            {
                throw new ArgumentNullException("customizableInstallerService");
            }
            if (rebootFormService == null)
            {
                throw new ArgumentNullException("rebootFormService");
            }
            if (systemBackupService == null)
            {
                throw new ArgumentNullException("systemBackupService");
            }
            if (systemDownloadFormService == null)
            {
                throw new ArgumentNullException("systemDownloadFormService");
            }
            if (storeConfigurationCommand == null)
            {
                throw new ArgumentNullException("storeConfigurationCommand");
            }
            if (reloadConfigurationCommand == null)
            {
                throw new ArgumentNullException("reloadConfigurationCommand");
            }
            if (removeCommand == null)
            {
                throw new ArgumentNullException("removeCommand");
            }
            if (archiveMenus == null)
            {
                throw new ArgumentNullException("archiveMenus");
            }
            if (dialogsService == null)
            {
                throw new ArgumentNullException("dialogsService");
            }

            _systemDownloadManager = systemDownloadManager;
            _pecTargetList = pecTargetList;
            _fixedUploadService = fixedUploadService;
            _customizableInstallerService = customizableInstallerService;
            _rebootFormService = rebootFormService;
            _systemBackupService = systemBackupService;
            _systemDownloadFormService = systemDownloadFormService;
            _storeConfigurationCommand = storeConfigurationCommand;
            _reloadConfigurationCommand = reloadConfigurationCommand;
            _removeCommand = removeCommand;
            _archiveMenus = archiveMenus;

            // This subscription keeps relation child nodes in sync after construction; Dispose
            // removes it so the list no longer calls back into a disposed handler.
            CombinedPecTarget.RelatedPecs.TargetListEvent += RelatedPecsTargetListEvent;
            // Adds the license server node now if the service is already present; a null result
            // makes AddFlsOptions return without doing anything. Later arrivals and removals go
            // through ServiceAdded and ServiceRemoved.
            AddFlsOptions(PecTarget.ServicesProvider.GetService<IFloatingLicenseServersService>());
        }

        /// <summary>
        /// The base handling runs first; the license server node is removed only when the removed
        /// service is the floating license server service, and other services leave it alone.
        /// </summary>
        protected override void ServiceRemoved(IService service)
        {
            base.ServiceRemoved(service);
            var serv = service as IFloatingLicenseServersService;
            if (serv != null)
            {
                RemoveFlsOptions();
            }
        }

        private void RemoveFlsOptions()
        {
            // Removes the child keyed "FLS".
            RemoveNode("FLS");
        }

        /// <summary>
        /// Mirrors ServiceRemoved: the base runs first, then the license server node is inserted
        /// only for the floating license server service.
        /// </summary>
        protected override void ServiceAdded(IService service)
        {
            base.ServiceAdded(service);
            var serv = service as IFloatingLicenseServersService;
            if (serv != null)
            {
                AddFlsOptions(serv);
            }
        }

        /// <summary>
        /// Accepts any IFlsIpAddressesContainer, so both the constructor lookup and ServiceAdded
        /// can pass their result straight in; null means no node is created.
        /// </summary>
        private void AddFlsOptions(IFlsIpAddressesContainer floatingLicenseServersService)
        {
            if (floatingLicenseServersService == null)
            {
                return;
            }
            // The node is built with the archive's floating license server menus, so its context
            // menu comes from the same ArchiveContextMenus set as the relation nodes.
            InsertNode(new LicensingServerNodeCreator(_archiveMenus.FloatingLicenseServerMenus).Create(floatingLicenseServersService));
        }

        /// <summary>
        /// Maps list events to child nodes: Add inserts a relation node and Remove deletes it by
        /// identification. Any other event type throws ArgumentException.
        /// </summary>
        private void RelatedPecsTargetListEvent(ICombinedPecTarget combinedPecTarget, TargetListEventType eventType)
        {
            switch (eventType)
            {
                case TargetListEventType.Add:
                    AddRelationNode(combinedPecTarget);
                    break;
                case TargetListEventType.Remove:
                    RemoveRelationNode(combinedPecTarget);
                    break;
                default:
                    throw new ArgumentException("unknown eventType", "eventType");
            }
        }

        /// <summary>
        /// Only a controller node dropped onto the archive does anything: it starts an upload with
        /// the controller's identification as source and this archive's as destination. Drops that
        /// are not nodes, or are other kinds of node, are ignored silently.
        /// </summary>
        public override void OnTreeViewDragDrop(System.Windows.Forms.DragEventArgs e)
        {
            var draggedNode = this.TryGetDraggedNode(e);
            if (draggedNode == null)
            {
                return;
            }

            var handler = draggedNode.Handler as ControllerNodeHandler;
            if (handler == null)
            {
                return;
            }
            
            _fixedUploadService.Execute(handler.CombinedPecTarget.Identification, CombinedPecTarget.Identification);
        }

        /// <summary>
        /// The Delete key runs the same remove command as the menu entry, but only when CanExecute
        /// allows it; other keys are ignored.
        /// </summary>
        public override void OnTreeViewKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            if (_removeCommand.CanExecute)
            {
                _removeCommand.Execute();
            }
        }

        /// <summary>
        /// Treats the archive identification as a file path and opens its directory. Any exception
        /// is logged under that identification and shown as an error dialog, not rethrown.
        /// </summary>
        private void OpenContainingFolder()
        {
            try
            {
                FileUtil.OpenInFileManager(System.IO.Path.GetDirectoryName(CombinedPecTarget.Identification));
            }
            catch (Exception e)
            {
                CTLog.Instance.Log(CombinedPecTarget.Identification, e);
                DialogsService.ShowError(e.Message);
            }
        }

        /// <summary>
        /// Offers the online controllers for selection; anything other than OK leaves relations
        /// unchanged. Each selected IP is handled on its own. For example, selecting A and B where
        /// A is already related shows an error for A and still adds B.
        /// </summary>
        private void AssignController()
        {
            ExecuteSth("Assign controller relation", () =>
            {
                using (var availableTargetsForm = new AvailableTargetsForm(_pecTargetList.OnlineControllers()))
                {
                    if (availableTargetsForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }

                    foreach (var ipAddress in availableTargetsForm.IpAddressList)
                    {
                        if (CombinedPecTarget.IsInRelationWith(ipAddress))
                        {
                            DialogsService.ShowError(string.Format(Resources.Archive_to_PEC_relation_for_IP_address_already_existing_, ipAddress));
                            continue;
                        }
                        CombinedPecTarget.AddArchivePecRelation(ipAddress);
                    }
                }
            });
        }

        /// <summary>
        /// Used by each relation child's remove command; the captured pecTarget identifies which
        /// relation to drop.
        /// </summary>
        private void RemoveAssignedController(ICombinedPecTarget pecTarget)
        {
            ExecuteSth("Remove assigned controller", () =>
            {
                CombinedPecTarget.RemoveArchivePecRelation(pecTarget);
            });
        }

        /// <summary>
        /// Child node keys are compared with an IpAddressComparer built from the reference value,
        /// matching relation nodes keyed by controller identification.
        /// </summary>
        protected override IComparable<string> CreateKeysComparer(string referenceValue)
        {
            return new IpAddressComparer(referenceValue);
        }

        /// <summary>
        /// Builds one child node per related controller, keyed and labelled by that controller's
        /// identification, so RemoveRelationNode can find it with the same value. The child carries
        /// a remove-relation command and a restore-license command.
        /// </summary>
        private void AddRelationNode(ICombinedPecTarget pecTarget)
        {
            var service = pecTarget.PecTarget.ServicesProvider.GetService<ILicenseRestoreService>();
            // The restore service comes from the related controller's services, but both
            // validation and restore use this archive's TargetAccess.
            Func<bool> isEnabled = () => service.Validate(PecTarget.TargetAccess);
            Action action = () =>
            {
                // The user must confirm the overwrite warning; Cancel returns before anything is
                // restored, and only then is the success message shown.
                if (DialogResult.Cancel == Dialogs.ShowOkCancel(null,
                    RENLEZA.Win.UI.AC800PEC.Properties.Resources.LicensesWillBeOverwritten, MessageBoxIcon.Question))
                {
                    return;
                }

                service.RestoreLicense(PecTarget.TargetAccess);
                DialogsService.ShowInformation(RENLEZA.Win.UI.AC800PEC.Properties.Resources.License_file_was_restored);
            };
            var restoreCommand = new InjectedCommand(isEnabled, action);
            InsertNode(new ProjectTreeNode(new ArchiveSubnodeHandler(new InjectedCommand(() => RemoveAssignedController(pecTarget)), restoreCommand), 
                pecTarget.Identification, pecTarget.Identification) 
            { 
                ImageKey = "undefined.png", 
                SelectedImageKey = "undefined.png", 
                ContextMenuStrip = _archiveMenus.RelatedPecMenu
            });
        }

        /// <summary>
        /// Removes the child by identification, the same key AddRelationNode used when inserting
        /// it.
        /// </summary>
        public void RemoveRelationNode(ICombinedPecTarget combinedPecTarget)
        {
            RemoveNode(combinedPecTarget.Identification);
        }

        private void SystemReboot()
        {
            // Every related controller is cast to IFtpPecTarget; a related target of another type
            // makes the cast throw InvalidCastException.
            _rebootFormService.ShowRebootForm(CombinedPecTarget.RelatedPecs.Values.Select(combined => (IFtpPecTarget)combined.PecTarget));
        }

        /// <summary>
        /// Refuses with an error when the archive has no relations. The menu predicate already
        /// requires relations, but this guard also covers any other caller. The backup service
        /// receives a one-element array holding only this archive.
        /// </summary>
        private void SystemBackup()
        {
            if (!CombinedPecTarget.HasAnyRelations)
            {
                DialogsService.ShowError(Resources
                    .Backup_not_possible_as_no_relation_is_defined_);
                return;
            }

            _systemBackupService.BackupArchives(new[] { CombinedPecTarget });
        }

        private void SystemDownload()
        {
            // The form is given a one-element list, so a download started here covers only this
            // archive.
            _systemDownloadFormService.ShowSystemDownloadForm(new List<IArchiveCombinedPecTarget>() { CombinedPecTarget });
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes before base disposal so relation events stop reaching this handler.
            CombinedPecTarget.RelatedPecs.TargetListEvent -= RelatedPecsTargetListEvent;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles a relation child node: its menu offers removal of the relation and license
        /// restore, and Delete removes the relation.
        /// </summary>
        private class ArchiveSubnodeHandler : ContextMenuNodeHandler
        {
            private readonly ICommand _removeCommand;
            private readonly ICommand _restoreLicense;

            protected override IItemsGroup ItemsGroup
            {
                get
                {
                    // Unlike the outer handler, this builds a new items group on every read
                    // instead of caching it.
                    var itms= this.ToItems(new Dictionary<string, ICommand>()
                        {
                            {"removeRelationToolStripMenuItem", _removeCommand},
                            {"restoreLicenseToolStripMenuItem", _restoreLicense}
                        });
                    return new ContextMenuItemsGroup(Node.ContextMenuStrip, itms);
                }
            }

            /// <summary>
            /// Both commands are required; a null for either throws before any field is set.
            /// </summary>
            public ArchiveSubnodeHandler(ICommand removeCommand, ICommand restoreLicense)
            {
                if (removeCommand == null)
                {
                    throw new ArgumentNullException("removeCommand");
                }
                if (restoreLicense == null)
                {
                    throw new ArgumentNullException("restoreLicense");
                }
                _removeCommand = removeCommand;
                _restoreLicense = restoreLicense;
            }

            /// <summary>
            /// Same Delete-key behaviour as the archive node, applied to the single relation this
            /// child stands for.
            /// </summary>
            public override void OnTreeViewKeyDown(KeyEventArgs e)
            {
                if (e.KeyCode != Keys.Delete)
                {
                    return;
                }

                if (_removeCommand.CanExecute)
                {
                    _removeCommand.Execute();
                }
            }
        }

        /// <summary>
        /// Adds a system-command enablement flag that is recomputed on every Update, before the
        /// base update runs.
        /// </summary>
        private class ContextMenuContext : ContextMenuItemsGroup
        {
            private readonly IArchiveCombinedPecTarget _combinedPecTarget;
            private readonly SystemDownloadManager _systemDownloadManager;

            public bool IsSystemDownloadEnabled { get; private set; }

            public ContextMenuContext(ContextMenuStrip contextMenu, IArchiveCombinedPecTarget combinedPecTarget, 
                SystemDownloadManager systemDownloadManager, IEnumerable<IMenuItem> items)
                : base(contextMenu, items)
            {
                if (combinedPecTarget == null)
                {
                    throw new ArgumentNullException("combinedPecTarget");
                }
                if (systemDownloadManager == null)
                {
                    throw new ArgumentNullException("systemDownloadManager");
                }

                _combinedPecTarget = combinedPecTarget;
                _systemDownloadManager = systemDownloadManager;
            }

            public override void Update()
            {
                // All four conditions must hold. For example, an archive with ErrorStatus Ok and
                // SyncStatus Sync but no relations gives false. So does one with relations while
                // another system download is active.
                IsSystemDownloadEnabled = _combinedPecTarget.PecTarget.ErrorStatus == ErrorStatus.Ok &&
                                                 _combinedPecTarget.PecTarget.SyncStatus == SyncStatus.Sync &&
                                                 _combinedPecTarget.HasAnyRelations &&
                                                 !_systemDownloadManager.SystemDownloadActive;
                // The flag is assigned before base.Update, so the three system-command predicates
                // that read it see the current value if they are evaluated there.
                base.Update();
            }
        }
    }
}
