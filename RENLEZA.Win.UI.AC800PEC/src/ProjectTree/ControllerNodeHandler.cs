/*
 * Handles one online controller in the project tree. It builds the controller's context menu,
 * including a licensing submenu, the first time the menu is requested and reuses it afterwards.
 * The constructor checks its dependencies, then asks the target for its licensing, floating
 * license server and CM card services. For each service present it hooks up licensing or adds a
 * child node. ServiceAdded and ServiceRemoved repeat the same per-service steps whenever the
 * target's services change, and licensing availability events show or hide the licensing submenu.
 * Dropping an archive node on the controller downloads that archive to it, and the Delete key runs
 * the remove command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Win.UI.Common;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.AC800PEC.Licensing;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.AC800PEC.VirtualController;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Configurator;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using PECConfigurator.BL.Core;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetReally;
using PECConfigurator.BL.Core.Target.Services;
using PECConfigurator.BL.TargetConfiguration.FeatureLists;
using LansaLin.Common;
using LansaLin.DA.PecSoap;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
    /// <summary>
    /// Node handler bound to an IOnlineCombinedPecTarget. The base class supplies Node, PecTarget,
    /// CombinedPecTarget and the dialogs service that the members below use.
    /// </summary>
    internal class ControllerNodeHandler
        : PecTargetNodeHandler<IOnlineCombinedPecTarget>
    {
        /// <summary>
        /// Menu item group that records the target's online status each time it is updated, so that
        /// the isOnline condition built in ItemsGroup reads the value from the latest update.
        /// </summary>
        class ContextMenuContext : ContextMenuItemsGroup
        {
            /// <summary>
            /// Read only in Update, to sample the online status.
            /// </summary>
            private readonly IPecTarget _target;

            /// <summary>
            /// Snapshot from the last Update call; it stays false until Update has run once.
            /// </summary>
            public bool IsOnline { get; private set; }

            public ContextMenuContext(ContextMenuStrip contextMenu, IPecTarget target, IEnumerable<IMenuItem> items)
                : base(contextMenu, items)
            {
                if (target == null)
                {
                    throw new ArgumentNullException("target");
                }
                _target = target;
            }

            public override void Update()
            {
                // The status is read before base.Update so that anything evaluated during the base
                // update that consults IsOnline sees the current status rather than the previous
                // one.
                IsOnline = _target.OnlineStatus == OnlineStatus.Online;
                base.Update();
            }
        }

        /// <summary>
        /// Tree key that RemoveFlsOptions passes to RemoveNode when the floating license server
        /// service goes away.
        /// </summary>
        private const string FlsKey = "FLS";
        /// <summary>
        /// Used both when inserting and when removing the CM cards node, so the two calls find the
        /// same node.
        /// </summary>
        private const string CmCardKey = "CMCards";
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        /// <summary>
        /// Used only for archive drag-and-drop; the menu's upload and download entries use the
        /// customizable service instead.
        /// </summary>
        private readonly RENLEZA.Win.UI.AC800PEC.Navigation.DownloadArchiveToControllerInstallerFormService _fixedDownloadService;
        private readonly RENLEZA.Win.UI.AC800PEC.Navigation.ControllerInstallerFormService _customizableInstallerService;
        /// <summary>
        /// Created lazily by ItemsGroup and then cached for the lifetime of the handler.
        /// </summary>
        private ContextMenuContext _contextMenuContext;
        private readonly ICommand _storeConfigurationCommand;
        private readonly ICommand _reloadConfigurationCommand;
        private readonly ICommand _removeCommand;
        private readonly ControllerContextMenus _controllerContextMenus;
        /// <summary>
        /// Set by AddLicensingOptions and cleared by RemoveLicensingOptions. While it is null,
        /// HasLicensingService returns false, which disables every licensing submenu command.
        /// </summary>
        private IControllerLicensingService _licensingService;
        private readonly ITransientRecorderModelFileCreator _transientRecorderModelFileCreator;
        private readonly CtRegistryHandler<IVirtualCombinedPecTarget> _virtualDevicesRegistryHandler;
        private readonly OperationRunner _operationRunner;
        private readonly IModelContainer<LicensingSettingsModel> _licensingSettingsModelContainer;
        private readonly BatchProjectDirectoryHelper _batchProjectDirectoryHelper;
        private readonly UpdateManager _updateManager;
        private readonly ISecurePasswordStore _securePasswordStore;

        /// <summary>
        /// Gets the items which are placed in treeview context menu
        /// </summary>
        protected override IItemsGroup ItemsGroup
        {
            // The menu is built once, on first access, because it needs Node.ContextMenuStrip and
            // the commands captured here.
            get
            {
                if (_contextMenuContext == null)
                {
                    // The lambda captures the field, not its current value, so it reads
                    // _contextMenuContext when it is invoked. It must not run until the assignment
                    // below has completed; until then the field is null.
                    Func<bool> isOnline = () => _contextMenuContext.IsOnline;

                    // The keys refer to entries in the licensing tool strip's drop-down. Each
                    // command is guarded by HasLicensingService, so the entries only work while a
                    // licensing service is attached.
                    var licensingToolDropDown = new Dictionary<string, ICommand>
                                                           {
                                                               {"featureListToolStripMenuItem",new InjectedCommand(HasLicensingService, ShowFeatureList)},
                                                               {"installedLicensesToolStripMenuItem",new InjectedCommand(HasLicensingService, ShowInstalledLicenses)},
                                                               {"featuresWizardToolStripMenuItem",new InjectedCommand(HasLicensingService, ShowFeaturesLicenseInstallWizard)},
                                                               {"firmwareWizardToolStripMenuItem",new InjectedCommand(HasLicensingService, ShowFirmwareLicenseInstallWizard)}
                                                           };
                    var licenseItemsDropDown = ToItems(licensingToolDropDown, LicensingToolStrip.DropDownItems);


                    // Entries built with isOnline take the sampled online status as their
                    // condition. Store, reload and remove are commands injected through the
                    // constructor. The licensing drop-down is appended after the flat entries as
                    // its own nested group.
                    _contextMenuContext = new ContextMenuContext(Node.ContextMenuStrip, PecTarget,

                    ToItems(new Dictionary<string, ICommand>
                    {
                        {"contextMenuTargetStoreConfiguration", _storeConfigurationCommand},
                        {"contextMenuTargetReloadConfiguration",_reloadConfigurationCommand},
                        {"contextMenuTargetUpload", CreateCommand(_customizableInstallerService.ShowUploadForm)},
                        {"contextMenuTargetDownload", CreateCommand(_customizableInstallerService.ShowDownloadForm)},
                        {"contextMenuTargetDownloadFirmware", CreateCommand(_customizableInstallerService.ShowDownloadFirmwareForm)},
                        {"contextMenuTargetSimulinkDownload", CreateCommand(_customizableInstallerService.ShowSimulinkDownloadForm)},
                        {"contextMenuCreateBatchProject",CreateCommand(isOnline, CreateBatchProject)},
                        {"contextMenuTargetReboot", CreateCommand(isOnline, Reboot)},
                        {"contextMenuIoReboot", CreateCommand(isOnline, RebootIo)},
                        {"contextMenuTargetRemove", _removeCommand},
                        {"reconnectToolStripMenuItem", CreateCommand(Reconnect)},
                        {"exportRuntimeDataToolStripMenuItem", CreateCommand(isOnline, SaveRuntimeData)}
                    }).Concat(new IMenuItem[]
                                        {
                                            new MenuItemItemsGroup(LicensingToolStrip, licenseItemsDropDown)
                                        }));
                }
                return _contextMenuContext;
            }
        }

        /// <summary>
        /// Reached only through a command guarded by HasLicensingService, so _licensingService is
        /// set when the wizard's context handler is built.
        /// </summary>
        private void ShowFirmwareLicenseInstallWizard()
        {
            var contextHandler = new ControllerFirmwareLicenseContextHanlder(_licensingService);
            new ShowLicensingWizardCommand(_securePasswordStore, _licensingSettingsModelContainer, contextHandler).Execute();
        }

        /// <summary>
        /// Same as the firmware wizard, except that the context handler works on feature licenses.
        /// </summary>
        private void ShowFeaturesLicenseInstallWizard()
        {
            var contextHandler = new ControllerFeaturesLicenseContextHanlder(_licensingService);
            new ShowLicensingWizardCommand(_securePasswordStore, _licensingSettingsModelContainer, contextHandler).Execute();
        }

        /// <summary>
        /// Looked up by name on every access rather than cached. If no item has that name, the
        /// result is null.
        /// </summary>
        private ToolStripMenuItem LicensingToolStrip
        {
            get { return (ToolStripMenuItem)Node.ContextMenuStrip.Items["licensingToolStripMenuItem"]; }
        }

        /// <summary>
        /// Creates a target node which represents the target node
        /// </summary>
        /// <param name="combinedPecTarget">Target for which the node handler is instantiated</param>
        /// <param name="dialogsService">Instance of service providing common dialogs</param>
        public ControllerNodeHandler(AppEnvironmentSettingsProvider appEnvironmentSettings, IOnlineCombinedPecTarget combinedPecTarget, UpdateManager updateManager, 
            DownloadArchiveToControllerInstallerFormService fixedDownloadService, 
            ControllerInstallerFormService customizableInstallerService, 
            ICommand storeConfigurationCommand, 
            ICommand reloadConfigurationCommand, 
            ICommand removeCommand, 
            ControllerContextMenus controllerContextMenus, 
            ITransientRecorderModelFileCreator transientRecorderModelFileCreator, 
            CtRegistryHandler<IVirtualCombinedPecTarget> virtualDevicesRegistryHandler, 
            OperationRunner operationRunner, 
            IModelContainer<LicensingSettingsModel> licensingSettingsModelContainer, 
            ISecurePasswordStore securePasswordStore, 
            IDialogsService dialogsService)
            : base(combinedPecTarget, dialogsService)
        {
            // The target and the dialogs service are handed to the base constructor and are not
            // checked here.
            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }
            if (updateManager == null)
            {
                throw new ArgumentNullException("updateManager");
            }
            if (fixedDownloadService == null)
            {
                throw new ArgumentNullException("fixedDownloadService");
            }
            if (customizableInstallerService == null)
            {
                throw new ArgumentNullException("customizableInstallerService");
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
            if (controllerContextMenus == null)
            {
                throw new ArgumentNullException("controllerContextMenus");
            }
            if (transientRecorderModelFileCreator == null)
            {
                throw new ArgumentNullException("transientRecorderModelFileCreator");
            }
            if (virtualDevicesRegistryHandler == null)
            {
                throw new ArgumentNullException("virtualDevicesRegistryHandler");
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

            _appEnvironmentSettings = appEnvironmentSettings;
            _updateManager = updateManager;
            _fixedDownloadService = fixedDownloadService;
            _customizableInstallerService = customizableInstallerService;
            _storeConfigurationCommand = storeConfigurationCommand;
            _reloadConfigurationCommand = reloadConfigurationCommand;
            _removeCommand = removeCommand;
            _controllerContextMenus = controllerContextMenus;
            _transientRecorderModelFileCreator = transientRecorderModelFileCreator;
            _virtualDevicesRegistryHandler = virtualDevicesRegistryHandler;
            _operationRunner = operationRunner;
            _licensingSettingsModelContainer = licensingSettingsModelContainer;
            _securePasswordStore = securePasswordStore;

            // The batch project creator receives this helper on each run; the helper is built once
            // from the environment settings.
            _batchProjectDirectoryHelper = new BatchProjectDirectoryHelper(appEnvironmentSettings);

            // Services are queried once at construction. Each Add method returns early on null, so
            // a missing service adds nothing. Services that appear later arrive through
            // ServiceAdded.
            AddLicensingOptions(PecTarget.ServicesProvider.GetService<IControllerLicensingService>());
            AddFlsOptions(PecTarget.ServicesProvider.GetService<IFloatingLicenseServersService>());
            AddCmCardOptions(PecTarget.ServicesProvider.GetService<ICmCardService>());
        }

        /// <summary>
        /// The creator is built on the calling thread, and the operation itself runs through
        /// ThreadPoolManager under the CreateBatchProject resource label.
        /// </summary>
        private void CreateBatchProject()
        {
            var batchProjectCreator = new BatchProjectCreator(_batchProjectDirectoryHelper, _transientRecorderModelFileCreator, _virtualDevicesRegistryHandler, CombinedPecTarget, DialogsService);
            ThreadPoolManager.RunWorkerCommon(Resources.CreateBatchProject, () => _operationRunner.RunOperation(batchProjectCreator));
        }

        /// <summary>
        /// Queries license information synchronously, then shows it in a modal view bound to a view
        /// model built from that information.
        /// </summary>
        private void ShowInstalledLicenses()
        {
            var licenseInfos = _licensingService.GetLicenseInfo();
            var view = new InstalledLicensesView { DataContext = new DRAVEVIO.CT.Win.UI.Common.InstalledLicensesGridControl.InstalledLicensesViewModel(licenseInfos) };
            view.ShowDialog();
        }

        private void ShowFeatureList()
        {
            // ToArray enumerates the feature lists once, so the emptiness check and the view both
            // use the same snapshot.
            var featureLists = _licensingService.GetFeaturesList().ToArray();
            if (!featureLists.Any())
            {
                // With no feature lists the user gets an information message and no view opens.
                Dialogs.ShowInformation(Resources.There_is_no_Feature_list_available);
                return;
            }

            // The using block disposes the form once the modal dialog closes.
            using (var licenseOrderView = new LicenseOrderView(featureLists))
            {
                licenseOrderView.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a CM cards node from the card service, the CM card context menu, the licensing
        /// settings and the password store, then inserts it under CmCardKey.
        /// </summary>
        private void AddCmCardOptions(ICmCardService cardService)
        {
            if (cardService == null)
            {
                return;
            }
            var cmCardsNodeHandler = new CmCardsNodeHandler(cardService, _controllerContextMenus.CmCard, _licensingSettingsModelContainer, _securePasswordStore);
            var node = new ProjectTreeNode(cmCardsNodeHandler, CmCardKey, "CmCards") { ImageKey = "CmCards.png", SelectedImageKey = "CmCards.png" };
            InsertNode(node);
        }

        /// <summary>
        /// The node is produced by LicensingServerNodeCreator using the floating license server
        /// context menu, then inserted under this controller.
        /// </summary>
        private void AddFlsOptions(IFloatingLicenseServersService floatingLicenseServersService)
        {
            if (floatingLicenseServersService == null)
            {
                return;
            }

            var flsNodeHandler = new LicensingServerNodeCreator(_controllerContextMenus.FloatingLicenseServer).Create(floatingLicenseServersService);
            InsertNode(flsNodeHandler);
        }

        /// <summary>
        /// Stores the service, subscribes to its availability changes, and sets the submenu's
        /// initial visibility from IsAvailable, so the menu matches the service's state
        /// immediately.
        /// </summary>
        private void AddLicensingOptions(IControllerLicensingService licensingService)
        {
            if (licensingService == null)
            {
                return;
            }

            _licensingService = licensingService;
            licensingService.AvailabilityChanged += LicensingServiceAvailabilityChanged;
            ToggleLicensingOptions(licensingService.IsAvailable);
        }

        private void RemoveCmCardOptions()
        {
            RemoveNode(CmCardKey);
        }

        private void RemoveFlsOptions()
        {
            RemoveNode(FlsKey);
        }

        /// <summary>
        /// Unsubscribing keeps the removed service from toggling the menu. Clearing the field
        /// disables the licensing commands; the tool strip's visibility is not changed here.
        /// </summary>
        private void RemoveLicensingOptions(IControllerLicensingService licensingService)
        {
            licensingService.AvailabilityChanged -= LicensingServiceAvailabilityChanged;
            _licensingService = null;
        }

        private bool HasLicensingService()
        {
            return (_licensingService != null);
        }

        /// <summary>
        /// Routed through InvokeIfRequired because it is called both from the constructor and from
        /// the service's availability event.
        /// </summary>
        private void ToggleLicensingOptions(bool isAvailable)
        {
            InvokeIfRequired(() => LicensingToolStrip.Visible = isAvailable);
        }

        /// <summary>Invoked when service is removed from target</summary>
        /// <param name="service">Instance of the service</param>
        protected override void ServiceRemoved(IService service)
        {
            // The base handling runs first. The three type checks are independent, so one service
            // object that implements several of these interfaces triggers each matching removal.
            base.ServiceRemoved(service);
            var controllerLicensingService = service as IControllerLicensingService;
            if (controllerLicensingService != null)
            {
                RemoveLicensingOptions(controllerLicensingService);
            }
            var cmCardService = service as ICmCardService;
            if (cmCardService != null)
            {
                RemoveCmCardOptions();
            }
            var floatingLicenseServersService = service as IFloatingLicenseServersService;
            if (floatingLicenseServersService != null)
            {
                RemoveFlsOptions();
            }
        }

        /// <summary>Invoked when service is added to target</summary>
        /// <param name="service">Instance of the service</param>
        protected override void ServiceAdded(IService service)
        {
            // Mirrors ServiceRemoved: base handling first, then each interface the service
            // implements adds its own option.
            base.ServiceAdded(service);
            var controllerLicensingService = service as IControllerLicensingService;
            if (controllerLicensingService != null)
            {
                AddLicensingOptions(controllerLicensingService);
            }
            var cmCardService = service as ICmCardService;
            if (cmCardService != null)
            {
                AddCmCardOptions(cmCardService);
            }
            var floatingLicenseServersService = service as IFloatingLicenseServersService;
            if (floatingLicenseServersService != null)
            {
                AddFlsOptions(floatingLicenseServersService);
            }
        }

        private void LicensingServiceAvailabilityChanged(object sender, AvailabilityChangedEventArgs e)
        {
            // Only the visibility follows availability; the service reference is kept, so the
            // licensing commands stay enabled.
            ToggleLicensingOptions(e.IsAvailable);
        }

        /// <summary>
        /// <put> Handles TreeView drag and drop event</put>
        /// <param name="e">DragDrop parameter</param>
        /// </summary>
        public override void OnTreeViewDragDrop(DragEventArgs e)
        {
            // Drops that carry no recognized node, or a node whose handler is not an
            // ArchiveNodeHandler, are ignored silently.
            var draggedNodeHandler = TryGetDraggedNode(e);
            if (draggedNodeHandler == null)
            {
                return;
            }

            var archiveNodeHandler = draggedNodeHandler.Handler as ArchiveNodeHandler;
            if (archiveNodeHandler == null)
            {
                return;
            }
            // This controller's identification is passed first and the dropped archive's target
            // identification second.
            _fixedDownloadService.Execute(CombinedPecTarget.Identification, archiveNodeHandler.CombinedPecTarget.Identification);
        }

        private void Reboot()
        {
            // Depends on the target also implementing IFtpPecTarget; the reboot goes through the
            // update manager's RebootInThread.
            _updateManager.RebootInThread((IFtpPecTarget)PecTarget);
        }

        private void RebootIo()
        {
            var controller = (IFtpPecTarget)PecTarget;
            // The form is seeded with every active device link of the controller.
            var devices = controller.GetAllActiveDeviceLinks();

            var command = new LinkForm(devices)
            {
                Text = Resources.Reboot_and_update_IO_devices,
            };

            // Cancelling or closing the form leaves all IO devices untouched.
            if (command.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The user's selection replaces the full list, so only the chosen devices are updated
            // and rebooted.
            devices = command.GetLink();

            _updateManager.UpdateAndRebootIo(controller, devices);
        }

        private void Reconnect()
        {
            // The update manager is passed to the target, which performs the reconnection itself.
            CombinedPecTarget.Reconnect(_updateManager);
        }

        private void SaveRuntimeData()
        {
            // A null file name means the user cancelled the dialog, and nothing is saved.
            var fileName = GetRuntimeDataSaveFile();
            if (fileName == null)
            {
                return;
            }

            try
            {
                CombinedPecTarget.SaveRuntimeData(fileName);
            }
            catch (Exception exception)
            {
                // Failures are written to the log with the target's identification and are not
                // reported through a dialog.
                CTLog.Instance.Log(CombinedPecTarget.Identification, exception);
            }
        }

        private string GetRuntimeDataSaveFile()
        {
            // InitialDirectory uses the parent of the export folder path. For example,
            // C:\Data\Export gives C:\Data, while C:\Data\Export\ with a trailing separator gives
            // C:\Data\Export.
            using (var saveFileDialog = new SaveFileDialog
                                            {
                                                RestoreDirectory = true,
                                                DefaultExt = ".zip",
                                                Filter = Resources.Offline_files,
                                                InitialDirectory = Path.GetDirectoryName(_appEnvironmentSettings.GetExportFolder())
                                            })
            {

                // Returns null for any result other than OK, which the caller treats as a cancel.
                return saveFileDialog.ShowDialog() != DialogResult.OK ? null : saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// <put>Handles the key down event on TreeView</put>
        /// <param name="e">Key event data</param>
        /// </summary>
        public override void OnTreeViewKeyDown(KeyEventArgs e)
        {
            // Only the Delete key is handled; every other key returns without effect.
            if (e.KeyCode != Keys.Delete)
            {
                return;
            }

            // The remove command runs only when it reports that it can execute.
            if (_removeCommand.CanExecute)
            {
                _removeCommand.Execute();
            }
        }
    }
}
