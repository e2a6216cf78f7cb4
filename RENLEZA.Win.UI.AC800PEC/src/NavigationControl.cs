/*
 * Hosts the project navigation tree: one project root node whose four children are online
 * controllers, archives, offline controllers and virtual devices. Each child wraps a node handler
 * that is given the injected services and the context menus it needs. Callers construct the
 * control and then call Init, which builds the nodes, hooks tree events, initializes the four
 * registry handlers, updates the online controllers in the background and selects a first node.
 * Selection changes go through the selected node's handler to the injected selector callback, and
 * drops and key presses are forwarded to the handler of the relevant node. CleanUp undoes the
 * subscriptions and disposes the root handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using RENLEZA.Win.UI.AC800PEC.ProjectTree;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.VirtualRegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.VirtualController;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject;
using PECConfigurator.PecScanner.BL;
using LansaLin.UI.SharedImageList;

namespace RENLEZA.Win.UI.AC800PEC
{
    internal class NavigationControl : UserControl
    {
        #region Fields

        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly ArchivesRegistryHandler _archivesRegistryHandler;
        private readonly Lazy<PECConfigurator.PecScanner.BL.IPecCreator> _lazyPecCreator;
        private readonly Lazy<PECConfigurator.PecScanner.BL.IPecScanner> _lazyPecScanner;
        private readonly OfflineDeviceRegistryHandler _offlineRegistryHandler;
        private readonly PecRegistryHandler _pecRegistryHandler;
        /// <summary>
        /// Supplies the online controllers for the initial parallel update and raises
        /// TargetListEvent, which this control subscribes to only after that update finishes.
        /// </summary>
        private readonly IPecTargetList _pecTargetList;
        /// <summary>
        /// Receives the selection parameters of the newly selected node, and receives them again
        /// whenever that node's handler raises UiUpdateRequested.
        /// </summary>
        private readonly Action<SelectionParams> _selector;
        /// <summary>
        /// Built in the constructor, not injected, and handed to both the controllers handler and
        /// the archives handler, so they work with the same instance.
        /// </summary>
        private readonly SystemDownloadManager _systemDownloadManager;
        /// <summary>
        /// Refreshes targets added after startup and owns the periodic update timer that Init
        /// starts once the initial updates are done.
        /// </summary>
        private readonly UpdateManager _updateManager;
        private readonly VirtualDeviceRegistryHandler _virtualRegistryHandler;
        private readonly Lazy<IDeviceRegistry> _lazyDeviceRegistry;
        /// <summary>
        /// Wrapped in Lazy so the helper is only constructed when a consumer first reads Value;
        /// this control only passes the Lazy on to the virtual devices handler.
        /// </summary>
        readonly Lazy<VirtualController.BatchProjectDirectoryHelper> _batchProjectDirectoryHelper;
        private readonly ICTEnvironment _environment;
        private readonly IDialogsService _dialogsService;
        private readonly Lazy<IBatchProjectReader> _batchProjectReader;
        private readonly ITransientRecorderModelFileCreator _transientRecorderModelFileCreator;
        private readonly OperationRunner _operationRunner;
        private readonly IModelContainer<LicensingSettingsModel> _licensingSettingsModelContainer;
        private readonly ISecurePasswordStore _securePasswordStore;
        /// <summary>
        /// The four category nodes under the project root, in display order; SelectFirstNode scans
        /// them in this same order.
        /// </summary>
        private IEnumerable<ProjectTreeNode> _mainNodes;
        /// <summary>
        /// Owns the context menus created in InitializeComponent, which is why Dispose disposes it.
        /// </summary>
        private IContainer components;
        private TreeView treeView;
        private ContextMenuStrip contextMenuTarget;
        private ToolStripMenuItem contextMenuTargetStoreConfiguration;
        private ToolStripMenuItem contextMenuTargetReloadConfiguration;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem contextMenuTargetUpload;
        private ToolStripMenuItem contextMenuTargetDownload;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem contextMenuTargetReboot;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem contextMenuTargetRemove;
        private ContextMenuStrip contextMenuArchives;
        private ToolStripMenuItem contextMenuArchivesAddArchive;
        private ContextMenuStrip contextMenuControllers;
        private ToolStripMenuItem contextMenuControllersAddController;
        private ContextMenuStrip contextMenuProject;
        private ToolStripMenuItem toolStripMenuProjectEditDescription;
        private ContextMenuStrip contextMenuArchiveTargetArchive;
        private ToolStripMenuItem contextMenuStoreConfigurationToTargetArchive;
        private ToolStripMenuItem contextMenuReloadConfigurationFromTargetArchive;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem contextMenuUploadConfigurationToArchive;
        private ToolStripMenuItem contextMenuDownloadArchiveToTarget;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem contextMenuRemoveArchiveFromProject;
        private ToolStripMenuItem contextMenuControllersScanControllers;
        private ContextMenuStrip contextMenuOfflineController;
        private ToolStripMenuItem contextMenuAddOfflineControllerTool;
        private ContextMenuStrip contextMenuOfflineTarget;
        private ToolStripMenuItem removeFromProjectToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem contextMenuArchivesSystemBackup;
        private ToolStripMenuItem contextMenuArchivesSystemDownload;
        private ToolStripMenuItem contextMenuArchivesSystemReboot;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem contextMenuAssignController;
        private ContextMenuStrip contextMenuArchivePecRelation;
        private ToolStripMenuItem removeRelationToolStripMenuItem;
        private ToolStripMenuItem exportRuntimeDataToolStripMenuItem;
        private ToolStripMenuItem importRuntimeDataToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem contextMenuArchiveSystemDownload;
        private ToolStripMenuItem contextMenuArchiveSystemBackup;
        private ToolStripMenuItem contextMenuArchiveSystemReboot;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem contextMenuTargetDownloadFirmware;
        private ToolStripMenuItem contextMenuIoReboot;
        private ToolStripMenuItem contextMenuDownloadFirmwareToTarget;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem systemRebootToolStripMenuItem;
        private ToolStripMenuItem openContainingFolderToolStripMenuItem;
        private ToolStripMenuItem reconnectToolStripMenuItem;
        private ContextMenuStrip contextMenuFltLicSrvs;
        private ContextMenuStrip contextMenuFltLicSrv;
        private ToolStripMenuItem addFloatingLicenseServerToolStripMenuItem;
        private ToolStripMenuItem removeFloatingLicenseServerToolStripMenuItem;
        private ContextMenuStrip contextMenuStripCmCard;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem licensingToolStripMenuItem;
        private ToolStripMenuItem featureListToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem restoreLicenseToolStripMenuItem;
        private ToolStripMenuItem installedLicensesToolStripMenuItem;
        private ToolStripMenuItem contextMenuArchiveFeatureLists;
        private ContextMenuStrip contextMenuVirtualDevice;
        private ToolStripMenuItem contextMenuAddVirtualDeviceTool;
        private ContextMenuStrip contextVirtualDeviceTarget;
        private ToolStripMenuItem removeVirtualDeviceFromProjectToolStripMenuItem;
        private ToolStripMenuItem contextMenuImportProject;
        private ToolStripMenuItem contextMenuCreateBatchProject;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem executeBatchToolStripMenuItem;
        private ToolStripMenuItem featuresWizardToolStripMenuItem;
        private ToolStripMenuItem firmwareWizardToolStripMenuItem;
        private ToolStripMenuItem featuresWizardCmCardToolStripMenuItem;
        private ToolStripMenuItem firmwareWizardCmCardToolStripMenuItem;
        private ToolStripMenuItem contextMenuTargetSimulinkDownload;
        private ToolStripMenuItem contextMenuArchiveSimulinkDownload;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the designer controls; the node tree exists once the parameterized
        /// constructor has run and Init has been called.
        /// </summary>
        public NavigationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the services for the node handlers created in Init. A null among the checked
        /// arguments throws ArgumentNullException before any field is assigned, so a failed
        /// construction leaves nothing half-wired.
        /// </summary>
        public NavigationControl(
            ICTEnvironment environment,
            Action<SelectionParams> selector,
            IPecTargetList pecTargetList,
            UpdateManager updateManager,
            PecRegistryHandler pecRegistryHandler,
            ArchivesRegistryHandler archivesRegistryHandler,
            OfflineDeviceRegistryHandler offlineRegistryHandler,
            VirtualDeviceRegistryHandler virtualRegistryHandler,
            AppEnvironmentSettingsProvider appEnvironmentSettings,
            Lazy<IDeviceRegistry> lazyDeviceRegistry,
            Lazy<PECConfigurator.PecScanner.BL.IPecScanner> lazyPecScanner,
            Lazy<PECConfigurator.PecScanner.BL.IPecCreator> lazyPecCreator,
            IDialogsService dialogsService,
            Lazy<IBatchProjectReader> batchProjectReader,
            ITransientRecorderModelFileCreator transientRecorderModelFileCreator,
            OperationRunner operationRunner,
            IModelContainer<LicensingSettingsModel> licensingSettingsModelContainer,
            ISecurePasswordStore securePasswordStore)
            : this()
        {
            if (environment == null)
            {
                throw new ArgumentNullException("environment");
            }

            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }

            if (pecTargetList == null)
            {
                throw new ArgumentNullException("pecTargetList");
            }

            if (updateManager == null)
            {
                throw new ArgumentNullException("updateManager");
            }

            if (pecRegistryHandler == null)
            {
                throw new ArgumentNullException("pecRegistryHandler");
            }

            if (archivesRegistryHandler == null)
            {
                throw new ArgumentNullException("archivesRegistryHandler");
            }

            if (offlineRegistryHandler == null)
            {
                throw new ArgumentNullException("offlineRegistryHandler");
            }

            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }

            if (lazyPecScanner == null)
            {
                throw new ArgumentNullException("lazyPecScanner");
            }

            if (lazyPecCreator == null)
            {
                throw new ArgumentNullException("lazyPecCreator");
            }

            if (dialogsService == null)
            {
                throw new ArgumentNullException("dialogsService");
            }

            if (batchProjectReader == null)
            {
                throw new ArgumentNullException("batchProjectReader");
            }

            if (transientRecorderModelFileCreator == null)
            {
                throw new ArgumentNullException("transientRecorderModelFileCreator");
            }

            if (operationRunner == null)
            {
                throw new ArgumentNullException("operationRunner");
            }

            if (licensingSettingsModelContainer == null)
            {
                throw new ArgumentNullException("licensingSettingsModelContainer");
            }

            if (securePasswordStore == null)
            {
                throw new ArgumentNullException("securePasswordStore");
            }

            _environment = environment;
            _selector = selector;
            _pecTargetList = pecTargetList;
            _updateManager = updateManager;
            _pecRegistryHandler = pecRegistryHandler;
            _archivesRegistryHandler = archivesRegistryHandler;
            _offlineRegistryHandler = offlineRegistryHandler;
            _virtualRegistryHandler = virtualRegistryHandler;
            _appEnvironmentSettings = appEnvironmentSettings;
            _lazyDeviceRegistry = lazyDeviceRegistry;
            _lazyPecScanner = lazyPecScanner;
            _lazyPecCreator = lazyPecCreator;
            _dialogsService = dialogsService;
            _batchProjectReader = batchProjectReader;
            _transientRecorderModelFileCreator = transientRecorderModelFileCreator;
            _operationRunner = operationRunner;
            _licensingSettingsModelContainer = licensingSettingsModelContainer;
            _securePasswordStore = securePasswordStore;
            // Uses the same target list, update manager and registry as the rest of the control,
            // so downloads see the same controllers as the tree.
            _systemDownloadManager = new SystemDownloadManager(_pecTargetList, _updateManager, lazyDeviceRegistry);
            // The factory reads _appEnvironmentSettings when Value is first requested; by then the
            // readonly field has already been assigned above.
            _batchProjectDirectoryHelper = new Lazy<BatchProjectDirectoryHelper>(() => new BatchProjectDirectoryHelper(_appEnvironmentSettings));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Casts the current selection to ProjectTreeNode and returns its handler. With no
        /// selection it throws, so OnTreeViewBeforeSelect checks for a selection first, and
        /// OnTreeViewAfterSelect reads it after the tree has set one.
        /// </summary>
        private NodeHandler SelectedHandler
        {
            get { return ((ProjectTreeNode)treeView.SelectedNode).Handler; }
        }

        /// <summary>
        /// Nodes[0] is the project root added by CreateMainNodes, so this property is only usable
        /// after Init.
        /// </summary>
        private NodeHandler RootNodeHandler
        {
            get { return ((ProjectTreeNode)treeView.Nodes[0]).Handler; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Groups the context menus each handler needs, wraps each category handler in a
        /// ProjectTreeNode that carries its own category-level menu, nests the four categories
        /// under the project root and adds that root as the only top-level node.
        /// </summary>
        private void CreateMainNodes(ValidateConfigViewHandler validateConfigViewEvent)
        {
            // A single floating-licence-server menu pair is shared by the controller menus and the
            // archive menus.
            var floatingLicenceServerMenus = new FloatingServerContextMenus { Root = contextMenuFltLicSrv, ServerMenu = contextMenuFltLicSrvs };
            var controllerContextMenus = new ControllerContextMenus { Controller = contextMenuTarget, FloatingLicenseServer = floatingLicenceServerMenus, CmCard = contextMenuStripCmCard };
            var controllers = new ProjectTreeNode(new ControllersParentNodeHandler(_appEnvironmentSettings, _systemDownloadManager, _pecTargetList,
                controllerContextMenus, _pecRegistryHandler, _environment, validateConfigViewEvent, _updateManager, _lazyDeviceRegistry, this, _lazyPecScanner, _lazyPecCreator, _dialogsService, _transientRecorderModelFileCreator, _virtualRegistryHandler, _operationRunner, _licensingSettingsModelContainer, _securePasswordStore),
                Resources.NavigationControl_CreateMainNodes_Controllers, 11)
            { ContextMenuStrip = contextMenuControllers };

            var archiveContextMenus = new ArchiveContextMenus { ArchiveMainMenu = contextMenuArchiveTargetArchive, FloatingLicenseServerMenus = floatingLicenceServerMenus, RelatedPecMenu = contextMenuArchivePecRelation };
            var archives = new ProjectTreeNode(new ArchivesParentNodeHandler(_systemDownloadManager, _pecTargetList, archiveContextMenus, _archivesRegistryHandler, _updateManager, validateConfigViewEvent, this, _dialogsService), Resources.NavigationControl_CreateMainNodes_Archives, 10)
            {
                ContextMenuStrip = contextMenuArchives
            };

            var offlineController = new ProjectTreeNode(new OfflineParentNodeHandler(_offlineRegistryHandler, _pecTargetList, contextMenuOfflineTarget, _appEnvironmentSettings, _dialogsService), Resources.NavigationControl_CreateMainNodes_Offline_Controllers, 4)
            {
                ContextMenuStrip = contextMenuOfflineController
            };

            var virtualDevice = new ProjectTreeNode(new ProjectTree.VirtualProjectTree.VirtualParentNodeHandler(_pecTargetList, _virtualRegistryHandler, contextVirtualDeviceTarget, _batchProjectReader, _batchProjectDirectoryHelper, _lazyDeviceRegistry, _dialogsService),
                Resources.VirtualDevices, 16)
            {
                ContextMenuStrip = contextMenuVirtualDevice
            };

            // The project root is given no context menu here.
            var mainProject = new ProjectTreeNode(new MainProjectNodeHandler(), Resources.NavigationControl_CreateMainNodes_Project, 9);
            _mainNodes = new[] { controllers, archives, offlineController, virtualDevice };
            // ToArray is needed because AddRange takes an array of TreeNode, while _mainNodes is
            // kept as an enumerable.
            mainProject.Nodes.AddRange(_mainNodes.ToArray());

            treeView.Nodes.AddRange(new TreeNode[] { mainProject });

            // BindHandler runs only after every node is attached to the tree, first for the four
            // categories and then for the root; Union keeps that order because all five nodes are
            // distinct.
            foreach (var node in _mainNodes.Union(new[] { mainProject }))
            {
                node.BindHandler();
            }
        }

        /// <summary>
        /// Builds and binds the nodes and attaches the tree handlers before the registry handlers
        /// initialize, so the nodes exist when the registries are loaded. The background update and
        /// the final selection follow.
        /// </summary>
        public void Init(ValidateConfigViewHandler validateConfigViewEvent)
        {
            CreateMainNodes(validateConfigViewEvent);
            RegisterTreeViewEventHandlers();

            _pecRegistryHandler.Init();
            _offlineRegistryHandler.Init();
            _archivesRegistryHandler.Init();
            _virtualRegistryHandler.Init();

            // The online controllers are taken as a snapshot with ToArray, and Update(true) runs
            // on each of them in parallel on pool threads, so Init returns without waiting.
            Task.Factory
                .StartNew(() => Parallel.ForEach(
                    _pecTargetList.OnlineControllers().ToArray(),
                    combinedPecTarget => combinedPecTarget.Update(true)))
                .ContinueWith(task =>
                {
                    // The continuation is given no options, so it runs on a pool thread whether
                    // the parallel updates succeed or fault. Only then does the control subscribe
                    // to target additions and start the update timer, so targets added before this
                    // point do not reach PecTargetListTargetListEvent.
                    _pecTargetList.TargetListEvent += PecTargetListTargetListEvent;
                    _updateManager.StartUpdateTimer();
                });

            // Runs right away, without waiting for the background updates, so it only sees the
            // child nodes that already exist at this moment.
            SelectFirstNode();
        }

        /// <summary>
        /// Handles only AddedTarget and returns early for every other event type. It hands the
        /// refresh of the new target to the update manager by its Identification, passing true as
        /// the initial Update(true) call does.
        /// </summary>
        private void PecTargetListTargetListEvent(ICombinedPecTarget combinedPecTarget, TargetListEventType eventType)
        {
            if (eventType != TargetListEventType.Add)
            {
                return;
            }

            _updateManager.UpdateInThread(combinedPecTarget.Identification, true);
        }

        [Conditional("DEBUG")]
        private void AssertSelectedNode()
        {
        }

        /// <summary>
        /// Attaches the focus, mouse and selection handlers only after the nodes exist. The drag,
        /// drop and key handlers are attached in InitializeComponent instead, which is why
        /// DeregisterEventHandlers removes just these five.
        /// </summary>
        private void RegisterTreeViewEventHandlers()
        {
            treeView.ImageList = SharedImageList.List;
            treeView.Enter += OnTreeViewEnter;
            treeView.MouseDown += OnTreeView1MouseDown;
            treeView.Leave += OnTreeViewLeave;
            treeView.BeforeSelect += OnTreeViewBeforeSelect;
            treeView.AfterSelect += OnTreeViewAfterSelect;
        }

        /// <summary>
        /// Unsubscribes from the target list first so that additions arriving during teardown no
        /// longer trigger updates, then detaches the tree handlers and disposes the root handler.
        /// It needs Init to have run, because RootNodeHandler reads Nodes[0].
        /// </summary>
        public void CleanUp()
        {
            _pecTargetList.TargetListEvent -= PecTargetListTargetListEvent;
            DeregisterEventHandlers();
            RootNodeHandler.Dispose();
        }

        private void DeregisterEventHandlers()
        {
            treeView.Enter -= OnTreeViewEnter;
            treeView.MouseDown -= OnTreeView1MouseDown;
            treeView.Leave -= OnTreeViewLeave;
            treeView.BeforeSelect -= OnTreeViewBeforeSelect;
            treeView.AfterSelect -= OnTreeViewAfterSelect;
        }

        /// <summary>
        /// Forwards every key press to the selected node's handler, which decides what the key
        /// means for that node.
        /// </summary>
        private void OnTreeViewKeyDown(object sender, KeyEventArgs e)
        {
            SelectedHandler.OnTreeViewKeyDown(e);
        }

        /// <summary>
        /// Leave and Enter switch the selected node's background: dark gray while focus is
        /// elsewhere, and Color.Empty, the tree's default, when focus returns.
        /// </summary>
        private void OnTreeViewLeave(object sender, EventArgs e)
        {
            DoWithSelectedNode(node => node.BackColor = Color.DarkGray);
        }

        /// <summary>
        /// Runs the action on the selected node and does nothing when there is no selection, for
        /// example when SelectFirstNode found no child nodes.
        /// </summary>
        private void DoWithSelectedNode(Action<TreeNode> action)
        {
            if (treeView.SelectedNode == null)
            {
                return;
            }

            action(treeView.SelectedNode);
        }

        private void OnTreeViewEnter(object sender, EventArgs e)
        {
            DoWithSelectedNode(node => node.BackColor = Color.Empty);
        }

        /// <summary>
        /// Selects the node under the pointer for any mouse button, so a right-click also moves the
        /// selection, and with it the selector, to the clicked node. A click on empty space leaves
        /// the selection unchanged.
        /// </summary>
        private void OnTreeView1MouseDown(object sender, MouseEventArgs e)
        {
            var node = treeView.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                treeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// Drag event coordinates are in screen space, so they are converted to tree client
        /// coordinates before hit-testing. A drop on empty space is ignored; otherwise the handler
        /// of the target node decides what the drop means.
        /// </summary>
        private void OnTreeViewDragDrop(object sender, DragEventArgs e)
        {
            var p = treeView.PointToClient(new Point(e.X, e.Y));
            var targetNode = (ProjectTreeNode)treeView.GetNodeAt(p);
            if (targetNode == null)
            {
                return;
            }

            targetNode.Handler.OnTreeViewDragDrop(e);
        }

        /// <summary>
        /// Starts the drag from this control, with the dragged tree item as the data, allowing only
        /// Move.
        /// </summary>
        private void OnTreeViewItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Accepts any drag that enters the tree as a move, whatever its data; any check of that
        /// data is left to the handler that receives the drop.
        /// </summary>
        private void OnTreeViewDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Before the selection changes, restores the old node's background to the tree's colour
        /// and detaches the old handler from UiUpdateRequested. This way only the handler of the
        /// current selection can push updates to the selector.
        /// </summary>
        private void OnTreeViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (treeView.SelectedNode == null)
            {
                return;
            }

            treeView.SelectedNode.BackColor = treeView.BackColor;
            SelectedHandler.UiUpdateRequested -= SelectedHandler_UiUpdateRequested;
        }

        /// <summary>
        /// Reads the selection parameters again on each request, so the selector always gets the
        /// current state of the selected handler.
        /// </summary>
        private void SelectedHandler_UiUpdateRequested(object sender, EventArgs e)
        {
            _selector(SelectedHandler.GetSelectionParams());
        }

        /// <summary>
        /// Subscribes the new handler before pushing its parameters. Together with
        /// OnTreeViewBeforeSelect, this keeps only the selected handler subscribed.
        /// </summary>
        public void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectedHandler.UiUpdateRequested += SelectedHandler_UiUpdateRequested;
            _selector(SelectedHandler.GetSelectionParams());
        }

        /// <summary>
        /// Selects the first child of the first category that has children, in the order
        /// controllers, archives, offline, virtual. For example, with no controllers but two
        /// archives, the first archive is selected. If every category is empty, nothing is selected
        /// and the selector is not called.
        /// </summary>
        private void SelectFirstNode()
        {
            var mainNode = _mainNodes.Where(mainNode => mainNode.Nodes.Count > 0).FirstOrDefault();

            if (mainNode == null)
            {
                return;
            }

            treeView.SelectedNode = mainNode.Nodes[0];
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The designer container owns the context menus created with it, so disposing the
        /// container disposes them. The tree view is disposed by base.Dispose through the Controls
        /// collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ReSharper disable FunctionComplexityOverflow

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationControl));
            this.contextMenuControllers = new ContextMenuStrip(this.components);
            this.contextMenuControllersAddController = new ToolStripMenuItem();
            this.contextMenuControllersScanControllers = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.systemRebootToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.executeBatchToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuArchives = new ContextMenuStrip(this.components);
            this.contextMenuArchivesAddArchive = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.contextMenuArchivesSystemDownload = new ToolStripMenuItem();
            this.contextMenuArchivesSystemBackup = new ToolStripMenuItem();
            this.contextMenuArchivesSystemReboot = new ToolStripMenuItem();
            this.contextMenuOfflineController = new ContextMenuStrip(this.components);
            this.contextMenuAddOfflineControllerTool = new ToolStripMenuItem();
            this.treeView = new TreeView();
            this.contextMenuTarget = new ContextMenuStrip(this.components);
            this.contextMenuTargetStoreConfiguration = new ToolStripMenuItem();
            this.contextMenuTargetReloadConfiguration = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.contextMenuTargetDownload = new ToolStripMenuItem();
            this.contextMenuTargetDownloadFirmware = new ToolStripMenuItem();
            this.contextMenuTargetUpload = new ToolStripMenuItem();
            this.contextMenuCreateBatchProject = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.exportRuntimeDataToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.contextMenuTargetReboot = new ToolStripMenuItem();
            this.contextMenuIoReboot = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.contextMenuTargetRemove = new ToolStripMenuItem();
            this.reconnectToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.licensingToolStripMenuItem = new ToolStripMenuItem();
            this.featuresWizardToolStripMenuItem = new ToolStripMenuItem();
            this.firmwareWizardToolStripMenuItem = new ToolStripMenuItem();
            this.featureListToolStripMenuItem = new ToolStripMenuItem();
            this.installedLicensesToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuProject = new ContextMenuStrip(this.components);
            this.toolStripMenuProjectEditDescription = new ToolStripMenuItem();
            this.contextMenuArchiveTargetArchive = new ContextMenuStrip(this.components);
            this.contextMenuStoreConfigurationToTargetArchive = new ToolStripMenuItem();
            this.contextMenuReloadConfigurationFromTargetArchive = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.contextMenuDownloadArchiveToTarget = new ToolStripMenuItem();
            this.contextMenuDownloadFirmwareToTarget = new ToolStripMenuItem();
            this.contextMenuUploadConfigurationToArchive = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.openContainingFolderToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuRemoveArchiveFromProject = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.contextMenuAssignController = new ToolStripMenuItem();
            this.contextMenuArchiveSystemDownload = new ToolStripMenuItem();
            this.contextMenuArchiveSystemBackup = new ToolStripMenuItem();
            this.contextMenuArchiveSystemReboot = new ToolStripMenuItem();
            this.toolStripSeparator12 = new ToolStripSeparator();
            this.contextMenuArchiveFeatureLists = new ToolStripMenuItem();
            this.contextMenuOfflineTarget = new ContextMenuStrip(this.components);
            this.importRuntimeDataToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.removeFromProjectToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuArchivePecRelation = new ContextMenuStrip(this.components);
            this.removeRelationToolStripMenuItem = new ToolStripMenuItem();
            this.restoreLicenseToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuFltLicSrvs = new ContextMenuStrip(this.components);
            this.addFloatingLicenseServerToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuFltLicSrv = new ContextMenuStrip(this.components);
            this.removeFloatingLicenseServerToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripCmCard = new ContextMenuStrip(this.components);
            this.featuresWizardCmCardToolStripMenuItem = new ToolStripMenuItem();
            this.firmwareWizardCmCardToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuVirtualDevice = new ContextMenuStrip(this.components);
            this.contextMenuAddVirtualDeviceTool = new ToolStripMenuItem();
            this.contextMenuImportProject = new ToolStripMenuItem();
            this.contextVirtualDeviceTarget = new ContextMenuStrip(this.components);
            this.removeVirtualDeviceFromProjectToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuTargetSimulinkDownload = new ToolStripMenuItem();
            this.contextMenuArchiveSimulinkDownload = new ToolStripMenuItem();
            this.contextMenuControllers.SuspendLayout();
            this.contextMenuArchives.SuspendLayout();
            this.contextMenuOfflineController.SuspendLayout();
            this.contextMenuTarget.SuspendLayout();
            this.contextMenuProject.SuspendLayout();
            this.contextMenuArchiveTargetArchive.SuspendLayout();
            this.contextMenuOfflineTarget.SuspendLayout();
            this.contextMenuArchivePecRelation.SuspendLayout();
            this.contextMenuFltLicSrvs.SuspendLayout();
            this.contextMenuFltLicSrv.SuspendLayout();
            this.contextMenuStripCmCard.SuspendLayout();
            this.contextMenuVirtualDevice.SuspendLayout();
            this.contextVirtualDeviceTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuControllers
            // 
            this.contextMenuControllers.AllowDrop = true;
            this.contextMenuControllers.Items.AddRange(new ToolStripItem[] {
            this.contextMenuControllersAddController,
            this.contextMenuControllersScanControllers,
            this.toolStripSeparator10,
            this.systemRebootToolStripMenuItem,
            this.toolStripSeparator14,
            this.executeBatchToolStripMenuItem});
            this.contextMenuControllers.Name = "contextMenuControllers";
            resources.ApplyResources(this.contextMenuControllers, "contextMenuControllers");
            // 
            // contextMenuControllersAddController
            // 
            this.contextMenuControllersAddController.Name = "contextMenuControllersAddController";
            resources.ApplyResources(this.contextMenuControllersAddController, "contextMenuControllersAddController");
            // 
            // contextMenuControllersScanControllers
            // 
            this.contextMenuControllersScanControllers.Name = "contextMenuControllersScanControllers";
            resources.ApplyResources(this.contextMenuControllersScanControllers, "contextMenuControllersScanControllers");
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // systemRebootToolStripMenuItem
            // 
            this.systemRebootToolStripMenuItem.Name = "systemRebootToolStripMenuItem";
            resources.ApplyResources(this.systemRebootToolStripMenuItem, "systemRebootToolStripMenuItem");
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // executeBatchToolStripMenuItem
            // 
            this.executeBatchToolStripMenuItem.Name = "executeBatchToolStripMenuItem";
            resources.ApplyResources(this.executeBatchToolStripMenuItem, "executeBatchToolStripMenuItem");
            // 
            // contextMenuArchives
            // 
            this.contextMenuArchives.AllowDrop = true;
            this.contextMenuArchives.Items.AddRange(new ToolStripItem[] {
            this.contextMenuArchivesAddArchive,
            this.toolStripSeparator3,
            this.contextMenuArchivesSystemDownload,
            this.contextMenuArchivesSystemBackup,
            this.contextMenuArchivesSystemReboot});
            this.contextMenuArchives.Name = "contextMenuControllers";
            resources.ApplyResources(this.contextMenuArchives, "contextMenuArchives");
            // 
            // contextMenuArchivesAddArchive
            // 
            this.contextMenuArchivesAddArchive.Name = "contextMenuArchivesAddArchive";
            resources.ApplyResources(this.contextMenuArchivesAddArchive, "contextMenuArchivesAddArchive");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // contextMenuArchivesSystemDownload
            // 
            this.contextMenuArchivesSystemDownload.Name = "contextMenuArchivesSystemDownload";
            resources.ApplyResources(this.contextMenuArchivesSystemDownload, "contextMenuArchivesSystemDownload");
            // 
            // contextMenuArchivesSystemBackup
            // 
            this.contextMenuArchivesSystemBackup.Name = "contextMenuArchivesSystemBackup";
            resources.ApplyResources(this.contextMenuArchivesSystemBackup, "contextMenuArchivesSystemBackup");
            // 
            // contextMenuArchivesSystemReboot
            // 
            this.contextMenuArchivesSystemReboot.Name = "contextMenuArchivesSystemReboot";
            resources.ApplyResources(this.contextMenuArchivesSystemReboot, "contextMenuArchivesSystemReboot");
            // 
            // contextMenuOfflineController
            // 
            this.contextMenuOfflineController.Items.AddRange(new ToolStripItem[] {
            this.contextMenuAddOfflineControllerTool});
            this.contextMenuOfflineController.Name = "contextMenuOfflineController";
            resources.ApplyResources(this.contextMenuOfflineController, "contextMenuOfflineController");
            // 
            // contextMenuAddOfflineControllerTool
            // 
            this.contextMenuAddOfflineControllerTool.Name = "contextMenuAddOfflineControllerTool";
            resources.ApplyResources(this.contextMenuAddOfflineControllerTool, "contextMenuAddOfflineControllerTool");
            // 
            // treeView
            // 
            this.treeView.AllowDrop = true;
            this.treeView.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Name = "treeView";
            this.treeView.ShowNodeToolTips = true;
            this.treeView.ItemDrag += OnTreeViewItemDrag;
            this.treeView.DragDrop += OnTreeViewDragDrop;
            this.treeView.DragEnter += OnTreeViewDragEnter;
            this.treeView.KeyDown += OnTreeViewKeyDown;
            // 
            // contextMenuTarget
            // 
            this.contextMenuTarget.Items.AddRange(new ToolStripItem[] {
            this.contextMenuTargetStoreConfiguration,
            this.contextMenuTargetReloadConfiguration,
            this.toolStripSeparator6,
            this.contextMenuTargetDownload,
            this.contextMenuTargetDownloadFirmware,
            this.contextMenuTargetSimulinkDownload,
            this.contextMenuTargetUpload,
            this.contextMenuCreateBatchProject,
            this.toolStripSeparator9,
            this.exportRuntimeDataToolStripMenuItem,
            this.toolStripSeparator7,
            this.contextMenuTargetReboot,
            this.contextMenuIoReboot,
            this.toolStripSeparator8,
            this.contextMenuTargetRemove,
            this.reconnectToolStripMenuItem,
            this.toolStripSeparator11,
            this.licensingToolStripMenuItem});
            this.contextMenuTarget.Name = "contextMenuStripWorkplace";
            resources.ApplyResources(this.contextMenuTarget, "contextMenuTarget");
            // 
            // contextMenuTargetStoreConfiguration
            // 
            this.contextMenuTargetStoreConfiguration.Name = "contextMenuTargetStoreConfiguration";
            resources.ApplyResources(this.contextMenuTargetStoreConfiguration, "contextMenuTargetStoreConfiguration");
            // 
            // contextMenuTargetReloadConfiguration
            // 
            this.contextMenuTargetReloadConfiguration.Name = "contextMenuTargetReloadConfiguration";
            resources.ApplyResources(this.contextMenuTargetReloadConfiguration, "contextMenuTargetReloadConfiguration");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // contextMenuTargetDownload
            // 
            this.contextMenuTargetDownload.Name = "contextMenuTargetDownload";
            resources.ApplyResources(this.contextMenuTargetDownload, "contextMenuTargetDownload");
            // 
            // contextMenuTargetDownloadFirmware
            // 
            this.contextMenuTargetDownloadFirmware.Name = "contextMenuTargetDownloadFirmware";
            resources.ApplyResources(this.contextMenuTargetDownloadFirmware, "contextMenuTargetDownloadFirmware");
            // 
            // contextMenuTargetUpload
            // 
            this.contextMenuTargetUpload.Name = "contextMenuTargetUpload";
            resources.ApplyResources(this.contextMenuTargetUpload, "contextMenuTargetUpload");
            // 
            // contextMenuCreateBatchProject
            // 
            this.contextMenuCreateBatchProject.Name = "contextMenuCreateBatchProject";
            resources.ApplyResources(this.contextMenuCreateBatchProject, "contextMenuCreateBatchProject");
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // exportRuntimeDataToolStripMenuItem
            // 
            this.exportRuntimeDataToolStripMenuItem.Name = "exportRuntimeDataToolStripMenuItem";
            resources.ApplyResources(this.exportRuntimeDataToolStripMenuItem, "exportRuntimeDataToolStripMenuItem");
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // contextMenuTargetReboot
            // 
            this.contextMenuTargetReboot.Name = "contextMenuTargetReboot";
            resources.ApplyResources(this.contextMenuTargetReboot, "contextMenuTargetReboot");
            // 
            // contextMenuIoReboot
            // 
            this.contextMenuIoReboot.Name = "contextMenuIoReboot";
            resources.ApplyResources(this.contextMenuIoReboot, "contextMenuIoReboot");
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // contextMenuTargetRemove
            // 
            this.contextMenuTargetRemove.Name = "contextMenuTargetRemove";
            resources.ApplyResources(this.contextMenuTargetRemove, "contextMenuTargetRemove");
            // 
            // reconnectToolStripMenuItem
            // 
            this.reconnectToolStripMenuItem.Name = "reconnectToolStripMenuItem";
            resources.ApplyResources(this.reconnectToolStripMenuItem, "reconnectToolStripMenuItem");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // licensingToolStripMenuItem
            // 
            this.licensingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.featuresWizardToolStripMenuItem,
            this.firmwareWizardToolStripMenuItem,
            this.featureListToolStripMenuItem,
            this.installedLicensesToolStripMenuItem});
            this.licensingToolStripMenuItem.Name = "licensingToolStripMenuItem";
            resources.ApplyResources(this.licensingToolStripMenuItem, "licensingToolStripMenuItem");
            // 
            // featuresWizardToolStripMenuItem
            // 
            this.featuresWizardToolStripMenuItem.Name = "featuresWizardToolStripMenuItem";
            resources.ApplyResources(this.featuresWizardToolStripMenuItem, "featuresWizardToolStripMenuItem");
            // 
            // firmwareWizardToolStripMenuItem
            // 
            this.firmwareWizardToolStripMenuItem.Name = "firmwareWizardToolStripMenuItem";
            resources.ApplyResources(this.firmwareWizardToolStripMenuItem, "firmwareWizardToolStripMenuItem");
            // 
            // featureListToolStripMenuItem
            // 
            this.featureListToolStripMenuItem.Name = "featureListToolStripMenuItem";
            resources.ApplyResources(this.featureListToolStripMenuItem, "featureListToolStripMenuItem");
            // 
            // installedLicensesToolStripMenuItem
            // 
            this.installedLicensesToolStripMenuItem.Name = "installedLicensesToolStripMenuItem";
            resources.ApplyResources(this.installedLicensesToolStripMenuItem, "installedLicensesToolStripMenuItem");
            // 
            // contextMenuProject
            // 
            this.contextMenuProject.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuProjectEditDescription});
            this.contextMenuProject.Name = "contextMenuProject";
            resources.ApplyResources(this.contextMenuProject, "contextMenuProject");
            // 
            // toolStripMenuProjectEditDescription
            // 
            this.toolStripMenuProjectEditDescription.Name = "toolStripMenuProjectEditDescription";
            resources.ApplyResources(this.toolStripMenuProjectEditDescription, "toolStripMenuProjectEditDescription");
            // 
            // contextMenuArchiveTargetArchive
            // 
            this.contextMenuArchiveTargetArchive.Items.AddRange(new ToolStripItem[] {
            this.contextMenuStoreConfigurationToTargetArchive,
            this.contextMenuReloadConfigurationFromTargetArchive,
            this.toolStripSeparator1,
            this.contextMenuDownloadArchiveToTarget,
            this.contextMenuDownloadFirmwareToTarget,
            this.contextMenuArchiveSimulinkDownload,
            this.contextMenuUploadConfigurationToArchive,
            this.toolStripSeparator2,
            this.openContainingFolderToolStripMenuItem,
            this.contextMenuRemoveArchiveFromProject,
            this.toolStripSeparator4,
            this.contextMenuAssignController,
            this.contextMenuArchiveSystemDownload,
            this.contextMenuArchiveSystemBackup,
            this.contextMenuArchiveSystemReboot,
            this.toolStripSeparator12,
            this.contextMenuArchiveFeatureLists});
            this.contextMenuArchiveTargetArchive.Name = "contextMenuArchiveTarget";
            resources.ApplyResources(this.contextMenuArchiveTargetArchive, "contextMenuArchiveTargetArchive");
            // 
            // contextMenuStoreConfigurationToTargetArchive
            // 
            this.contextMenuStoreConfigurationToTargetArchive.Name = "contextMenuStoreConfigurationToTargetArchive";
            resources.ApplyResources(this.contextMenuStoreConfigurationToTargetArchive, "contextMenuStoreConfigurationToTargetArchive");
            // 
            // contextMenuReloadConfigurationFromTargetArchive
            // 
            this.contextMenuReloadConfigurationFromTargetArchive.Name = "contextMenuReloadConfigurationFromTargetArchive";
            resources.ApplyResources(this.contextMenuReloadConfigurationFromTargetArchive, "contextMenuReloadConfigurationFromTargetArchive");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // contextMenuDownloadArchiveToTarget
            // 
            this.contextMenuDownloadArchiveToTarget.Name = "contextMenuDownloadArchiveToTarget";
            resources.ApplyResources(this.contextMenuDownloadArchiveToTarget, "contextMenuDownloadArchiveToTarget");
            // 
            // contextMenuDownloadFirmwareToTarget
            // 
            this.contextMenuDownloadFirmwareToTarget.Name = "contextMenuDownloadFirmwareToTarget";
            resources.ApplyResources(this.contextMenuDownloadFirmwareToTarget, "contextMenuDownloadFirmwareToTarget");
            // 
            // contextMenuUploadConfigurationToArchive
            // 
            this.contextMenuUploadConfigurationToArchive.Name = "contextMenuUploadConfigurationToArchive";
            resources.ApplyResources(this.contextMenuUploadConfigurationToArchive, "contextMenuUploadConfigurationToArchive");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // openContainingFolderToolStripMenuItem
            // 
            this.openContainingFolderToolStripMenuItem.Name = "openContainingFolderToolStripMenuItem";
            resources.ApplyResources(this.openContainingFolderToolStripMenuItem, "openContainingFolderToolStripMenuItem");
            // 
            // contextMenuRemoveArchiveFromProject
            // 
            this.contextMenuRemoveArchiveFromProject.Name = "contextMenuRemoveArchiveFromProject";
            resources.ApplyResources(this.contextMenuRemoveArchiveFromProject, "contextMenuRemoveArchiveFromProject");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // contextMenuAssignController
            // 
            this.contextMenuAssignController.Name = "contextMenuAssignController";
            resources.ApplyResources(this.contextMenuAssignController, "contextMenuAssignController");
            // 
            // contextMenuArchiveSystemDownload
            // 
            this.contextMenuArchiveSystemDownload.Name = "contextMenuArchiveSystemDownload";
            resources.ApplyResources(this.contextMenuArchiveSystemDownload, "contextMenuArchiveSystemDownload");
            // 
            // contextMenuArchiveSystemBackup
            // 
            this.contextMenuArchiveSystemBackup.Name = "contextMenuArchiveSystemBackup";
            resources.ApplyResources(this.contextMenuArchiveSystemBackup, "contextMenuArchiveSystemBackup");
            // 
            // contextMenuArchiveSystemReboot
            // 
            this.contextMenuArchiveSystemReboot.Name = "contextMenuArchiveSystemReboot";
            resources.ApplyResources(this.contextMenuArchiveSystemReboot, "contextMenuArchiveSystemReboot");
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // contextMenuArchiveFeatureLists
            // 
            this.contextMenuArchiveFeatureLists.Name = "contextMenuArchiveFeatureLists";
            resources.ApplyResources(this.contextMenuArchiveFeatureLists, "contextMenuArchiveFeatureLists");
            // 
            // contextMenuOfflineTarget
            // 
            this.contextMenuOfflineTarget.Items.AddRange(new ToolStripItem[] {
            this.importRuntimeDataToolStripMenuItem,
            this.toolStripSeparator5,
            this.removeFromProjectToolStripMenuItem});
            this.contextMenuOfflineTarget.Name = "contextMenuOfflineTarget";
            resources.ApplyResources(this.contextMenuOfflineTarget, "contextMenuOfflineTarget");
            // 
            // importRuntimeDataToolStripMenuItem
            // 
            this.importRuntimeDataToolStripMenuItem.Name = "importRuntimeDataToolStripMenuItem";
            resources.ApplyResources(this.importRuntimeDataToolStripMenuItem, "importRuntimeDataToolStripMenuItem");
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // removeFromProjectToolStripMenuItem
            // 
            this.removeFromProjectToolStripMenuItem.Name = "removeFromProjectToolStripMenuItem";
            resources.ApplyResources(this.removeFromProjectToolStripMenuItem, "removeFromProjectToolStripMenuItem");
            // 
            // contextMenuArchivePecRelation
            // 
            this.contextMenuArchivePecRelation.Items.AddRange(new ToolStripItem[] {
            this.removeRelationToolStripMenuItem,
            this.restoreLicenseToolStripMenuItem});
            this.contextMenuArchivePecRelation.Name = "contextMenuOfflineTarget";
            resources.ApplyResources(this.contextMenuArchivePecRelation, "contextMenuArchivePecRelation");
            // 
            // removeRelationToolStripMenuItem
            // 
            this.removeRelationToolStripMenuItem.Name = "removeRelationToolStripMenuItem";
            resources.ApplyResources(this.removeRelationToolStripMenuItem, "removeRelationToolStripMenuItem");
            // 
            // restoreLicenseToolStripMenuItem
            // 
            this.restoreLicenseToolStripMenuItem.Name = "restoreLicenseToolStripMenuItem";
            resources.ApplyResources(this.restoreLicenseToolStripMenuItem, "restoreLicenseToolStripMenuItem");
            // 
            // contextMenuFltLicSrvs
            // 
            this.contextMenuFltLicSrvs.Items.AddRange(new ToolStripItem[] {
            this.addFloatingLicenseServerToolStripMenuItem});
            this.contextMenuFltLicSrvs.Name = "contextMenuFltLicSrvs";
            resources.ApplyResources(this.contextMenuFltLicSrvs, "contextMenuFltLicSrvs");
            // 
            // addFloatingLicenseServerToolStripMenuItem
            // 
            this.addFloatingLicenseServerToolStripMenuItem.Name = "addFloatingLicenseServerToolStripMenuItem";
            resources.ApplyResources(this.addFloatingLicenseServerToolStripMenuItem, "addFloatingLicenseServerToolStripMenuItem");
            // 
            // contextMenuFltLicSrv
            // 
            this.contextMenuFltLicSrv.Items.AddRange(new ToolStripItem[] {
            this.removeFloatingLicenseServerToolStripMenuItem});
            this.contextMenuFltLicSrv.Name = "contextMenuFltLicSrv";
            resources.ApplyResources(this.contextMenuFltLicSrv, "contextMenuFltLicSrv");
            // 
            // removeFloatingLicenseServerToolStripMenuItem
            // 
            this.removeFloatingLicenseServerToolStripMenuItem.Name = "removeFloatingLicenseServerToolStripMenuItem";
            resources.ApplyResources(this.removeFloatingLicenseServerToolStripMenuItem, "removeFloatingLicenseServerToolStripMenuItem");
            // 
            // contextMenuStripCmCard
            // 
            this.contextMenuStripCmCard.Items.AddRange(new ToolStripItem[] {
            this.featuresWizardCmCardToolStripMenuItem,
            this.firmwareWizardCmCardToolStripMenuItem});
            this.contextMenuStripCmCard.Name = "contextMenuStripCmCard";
            resources.ApplyResources(this.contextMenuStripCmCard, "contextMenuStripCmCard");
            // 
            // featuresWizardCmCardToolStripMenuItem
            // 
            this.featuresWizardCmCardToolStripMenuItem.Name = "featuresWizardCmCardToolStripMenuItem";
            resources.ApplyResources(this.featuresWizardCmCardToolStripMenuItem, "featuresWizardCmCardToolStripMenuItem");
            // 
            // firmwareWizardCmCardToolStripMenuItem
            // 
            this.firmwareWizardCmCardToolStripMenuItem.Name = "firmwareWizardCmCardToolStripMenuItem";
            resources.ApplyResources(this.firmwareWizardCmCardToolStripMenuItem, "firmwareWizardCmCardToolStripMenuItem");
            // 
            // contextMenuVirtualDevice
            // 
            this.contextMenuVirtualDevice.Items.AddRange(new ToolStripItem[] {
            this.contextMenuAddVirtualDeviceTool,
            this.contextMenuImportProject});
            this.contextMenuVirtualDevice.Name = "contextMenuOfflineController";
            resources.ApplyResources(this.contextMenuVirtualDevice, "contextMenuVirtualDevice");
            // 
            // contextMenuAddVirtualDeviceTool
            // 
            this.contextMenuAddVirtualDeviceTool.Name = "contextMenuAddVirtualDeviceTool";
            resources.ApplyResources(this.contextMenuAddVirtualDeviceTool, "contextMenuAddVirtualDeviceTool");
            // 
            // contextMenuImportProject
            // 
            this.contextMenuImportProject.Name = "contextMenuImportProject";
            resources.ApplyResources(this.contextMenuImportProject, "contextMenuImportProject");
            // 
            // contextVirtualDeviceTarget
            // 
            this.contextVirtualDeviceTarget.Items.AddRange(new ToolStripItem[] {this.removeVirtualDeviceFromProjectToolStripMenuItem});
            this.contextVirtualDeviceTarget.Name = "contextMenuOfflineTarget";
            resources.ApplyResources(this.contextVirtualDeviceTarget, "contextVirtualDeviceTarget");
            // 
            // removeVirtualDeviceFromProjectToolStripMenuItem
            // 
            this.removeVirtualDeviceFromProjectToolStripMenuItem.Name = "removeVirtualDeviceFromProjectToolStripMenuItem";
            resources.ApplyResources(this.removeVirtualDeviceFromProjectToolStripMenuItem, "removeVirtualDeviceFromProjectToolStripMenuItem");
            // 
            // contextMenuTargetSimulinkDownload
            // 
            this.contextMenuTargetSimulinkDownload.Name = "contextMenuTargetSimulinkDownload";
            resources.ApplyResources(this.contextMenuTargetSimulinkDownload, "contextMenuTargetSimulinkDownload");
            // 
            // contextMenuArchiveSimulinkDownload
            // 
            this.contextMenuArchiveSimulinkDownload.Name = "contextMenuArchiveSimulinkDownload";
            resources.ApplyResources(this.contextMenuArchiveSimulinkDownload, "contextMenuArchiveSimulinkDownload");
            // 
            // NavigationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "NavigationControl";
            this.contextMenuControllers.ResumeLayout(false);
            this.contextMenuArchives.ResumeLayout(false);
            this.contextMenuOfflineController.ResumeLayout(false);
            this.contextMenuTarget.ResumeLayout(false);
            this.contextMenuProject.ResumeLayout(false);
            this.contextMenuArchiveTargetArchive.ResumeLayout(false);
            this.contextMenuOfflineTarget.ResumeLayout(false);
            this.contextMenuArchivePecRelation.ResumeLayout(false);
            this.contextMenuFltLicSrvs.ResumeLayout(false);
            this.contextMenuFltLicSrv.ResumeLayout(false);
            this.contextMenuStripCmCard.ResumeLayout(false);
            this.contextMenuVirtualDevice.ResumeLayout(false);
            this.contextVirtualDeviceTarget.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        // ReSharper restore FunctionComplexityOverflow

        #endregion

    }
}
