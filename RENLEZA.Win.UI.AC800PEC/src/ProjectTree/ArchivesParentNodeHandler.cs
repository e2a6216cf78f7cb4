/*
 * Manages the project tree's parent node for archive targets. It builds one child node per archive
 * and wires each one to shared form services and to its own store, reload and remove commands. It
 * also supplies the parent node's context menu. Archives arrive either through the add-archive
 * file dialog or by dropping files on the node, and both routes end in the registry handler's Add.
 * Dropping a controller node instead opens the controller installer upload form. The system
 * download, backup and reboot commands depend on a flag that the nested context menu class
 * recomputes on each update.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    class ArchivesParentNodeHandler : MainParentNodeHandler<IArchiveCombinedPecTarget>
    {
        private readonly UpdateManager _updateManager;
        private readonly ValidateConfigViewHandler _tabValidator;
        private readonly IWin32Window _owner;
        /// <summary>
        /// One upload service is created in the constructor and handed to every archive node this
        /// handler builds.
        /// </summary>
        private readonly UploadControllerToArchiveInstallerFormService _fixedUploadService;
        private readonly SystemDownloadManager _systemDownloadManager;
        private readonly ArchiveContextMenus _archiveContextMenus;
        private readonly SystemBackupService _systemBackupService;
        private readonly RebootFormService _rebootFormService;
        private readonly SystemDownloadFormService _systemDownloadFormService;
        /// <summary>
        /// Created lazily by the ItemsGroup getter on first access and reused after that.
        /// </summary>
        private ContextMenuContext _contextMenuContext;

        protected override IItemsGroup ItemsGroup
        {
            get
            {
                // The lambda reads _contextMenuContext only when a command asks whether it can
                // run, not here. So it sees the instance assigned just below, even though it is
                // declared before the null check.
                Func<bool> isSystemDownloadEnabled = () => _contextMenuContext.IsSystemDownloadEnabled;
                // The dictionary keys name the context menu strip entries. The add-archive command
                // gets no enable function, while the download, backup and reboot commands all
                // share the same download flag.
                if (_contextMenuContext == null)
                {
                    _contextMenuContext = new ContextMenuContext(
                        Node.ContextMenuStrip,
                        PecTargetList,
                        _systemDownloadManager,
                        ToItems((new Dictionary<string, ICommand>
                        {
                            {"contextMenuArchivesAddArchive", new InjectedCommand(AddArchive)},
                            {"contextMenuArchivesSystemDownload", new InjectedCommand(isSystemDownloadEnabled, SystemDownload)},
                            {"contextMenuArchivesSystemBackup", new InjectedCommand(isSystemDownloadEnabled, SystemBackup)},
                            {"contextMenuArchivesSystemReboot", new InjectedCommand(isSystemDownloadEnabled, SystemReboot)}
                        })));
                }
                return _contextMenuContext;
            }
        }

        /// <summary>
        /// Null-checks its own five dependencies. The reboot, system download and backup services
        /// are built once here and shared by every archive node created later in CreateTargetNode.
        /// </summary>
        public ArchivesParentNodeHandler(SystemDownloadManager systemDownloadManager, IPecTargetList pecTargetList, ArchiveContextMenus archiveContextMenus, RegistryHandlers.ArchivesRegistryHandler pecRegistryHandler, UpdateManager updateManager, ValidateConfigViewHandler tabValidator, IWin32Window owner, IDialogsService dialogsService)
            : base(pecTargetList,pecRegistryHandler, archiveContextMenus.ArchiveMainMenu, dialogsService)
        {
            if (updateManager == null) throw new ArgumentNullException("updateManager");
            if (tabValidator == null) throw new ArgumentNullException("tabValidator");
            if (owner == null) throw new ArgumentNullException("owner");
            if (systemDownloadManager == null) throw new ArgumentNullException("systemDownloadManager");
            if (archiveContextMenus == null) throw new ArgumentNullException("archiveContextMenus");

            _updateManager = updateManager;
            _tabValidator = tabValidator;
            _owner = owner;
            _systemDownloadManager = systemDownloadManager;
            _archiveContextMenus = archiveContextMenus;

            _fixedUploadService = new UploadControllerToArchiveInstallerFormService(owner, pecTargetList, updateManager);
            _rebootFormService = new RebootFormService(_systemDownloadManager, owner);
            _systemDownloadFormService = new SystemDownloadFormService(_systemDownloadManager, updateManager, owner);
            _systemBackupService = new SystemBackupService(updateManager, pecTargetList);
        }

        /// <summary>
        /// A dragged tree node takes precedence over dropped files. If the node's handler is not a
        /// ControllerNodeHandler, the drop is ignored and the file branch is not tried.
        /// </summary>
        public override void OnTreeViewDragDrop(DragEventArgs e)
        {
            var draggedNode = TryGetDraggedNode(e);
            if (draggedNode != null)
            {
                var handler = draggedNode.Handler as ControllerNodeHandler;
                if (handler == null)
                {
                    return;
                }

                new ControllerInstallerFormService(handler.CombinedPecTarget, _owner, PecTargetList, _updateManager).ShowUploadForm();
                return;
            }

            // Only the first path of a file drop is added, and it is wrapped in ExecuteSth in the
            // same way as the dialog route.
            var files = (Array)e.Data.GetData(DataFormats.FileDrop);
            if (files != null)
            {
                NodeHandler.ExecuteSth("Add archive", () => AddArchive(files.GetValue(0).ToString()));
            }
        }

        /// <summary>
        /// The user can pick several archive files at once. Cancelling the dialog adds nothing;
        /// otherwise each chosen file is added in the order the dialog returns them.
        /// </summary>
        void AddArchive()
        {
            NodeHandler.ExecuteSth("Add archive", () =>
            {
                using (var dialog = new OpenFileDialog
                {
                    Filter = Resources.Archive_files,
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    Multiselect = true
                })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    foreach (var fileName in dialog.FileNames)
                    {
                        AddArchive(fileName);
                    }
                }
            });
        }

        void AddArchive(string filename)
        {
            RegistryHandler.Add(filename);
        }

        protected override ProjectTreeNode CreateTargetNode(IArchiveCombinedPecTarget combinedPecTarget)
        {
            var filenameWithoutExtension = Path.GetFileNameWithoutExtension(combinedPecTarget.Identification);
            return new ProjectTreeNode(new ArchiveNodeHandler(combinedPecTarget, _systemDownloadManager, PecTargetList, _fixedUploadService, 
                new ArchiveInstallerFormService(combinedPecTarget, _owner, PecTargetList, _updateManager), _rebootFormService, _systemBackupService, _systemDownloadFormService, 
                new StoreConfigurationCommand(combinedPecTarget, _tabValidator, new TargetWriter(PecTargetList), DialogsService), 
                new ReloadConfigurationCommand(combinedPecTarget, _updateManager, DialogsService), 
                CreateRemoveCommand(combinedPecTarget),
                _archiveContextMenus, DialogsService), combinedPecTarget.Identification, filenameWithoutExtension);
        }

        /// <summary>
        /// Backup and system download act only on archives whose sync status is Sync; archives in
        /// any other state are skipped.
        /// </summary>
        private IEnumerable<IArchiveCombinedPecTarget> GetSynchronizedArchives()
        {
            return PecTargetList.Archives().Where(archive => archive.PecTarget.SyncStatus == SyncStatus.Sync);
        }

        /// <summary>
        /// Collects the related controllers of all archives and keeps one per identification. For
        /// example, if archives A and B both relate to controller X, X is passed to the reboot form
        /// once. Each controller's target is cast to IFtpPecTarget.
        /// </summary>
        private void SystemReboot()
        {
            _rebootFormService.ShowRebootForm(PecTargetList.Archives().SelectMany(archive => archive.RelatedPecs.Values)
                .GroupBy(relatedPec => relatedPec.Identification).Select(sameController => sameController.First()).Select(
                combinedPecTarget => (IFtpPecTarget)combinedPecTarget.PecTarget));
        }

        private void SystemBackup()
        {
            _systemBackupService.BackupArchives(GetSynchronizedArchives());
        }

        private void SystemDownload()
        {
            _systemDownloadFormService.ShowSystemDownloadForm(GetSynchronizedArchives());
        }

        /// <summary>
        /// Context menu group that also owns the enable flag shared by the download, backup and
        /// reboot commands.
        /// </summary>
        private class ContextMenuContext : ContextMenuItemsGroup
        {
            private readonly IReadOnlyPecTargetList _pecTargetList;
            private readonly SystemDownloadManager _systemDownloadManager;

            public bool IsSystemDownloadEnabled { get; private set; }
            
            public ContextMenuContext(ContextMenuStrip contextMenu, IReadOnlyPecTargetList pecTargetList, SystemDownloadManager systemDownloadManager, IEnumerable<IMenuItem> items)
                : base(contextMenu, items)
            {
                if (pecTargetList == null) throw new ArgumentNullException("pecTargetList");
                if (systemDownloadManager == null) throw new ArgumentNullException("systemDownloadManager");
                _pecTargetList = pecTargetList;
                _systemDownloadManager = systemDownloadManager;
            }

            /// <summary>
            /// The flag is true when at least one archive has relations and no system download is
            /// active. It is set before the base update runs, so anything that update reads through
            /// the shared lambda sees the current value.
            /// </summary>
            public override void Update()
            {
                IsSystemDownloadEnabled = _pecTargetList.Archives().Any(archive => archive.HasAnyRelations) && !_systemDownloadManager.SystemDownloadActive;
                base.Update();
            }
        }
    }
}
