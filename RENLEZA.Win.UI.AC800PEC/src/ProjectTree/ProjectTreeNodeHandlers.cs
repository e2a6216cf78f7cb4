/*
 * Defines the project-tree handlers for controller nodes and the tree node type that carries a
 * handler. The online parent handler builds a child node for each online controller and offers
 * add, scan, reboot and batch commands. The offline parent handler adds offline controllers and
 * builds child nodes whose handler can remove the target or import runtime data into it. Each
 * parent creates children in CreateTargetNode, passing its handler, the target's identification as
 * key and the PEC target's identification as text. ItemsGroup and LoadRuntimeData read the
 * handler's Node, which BindHandler sets to the owning ProjectTreeNode.
 */
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.SystemDownload;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Log;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.AC800PEC.Navigation;
using RENLEZA.Win.UI.AC800PEC.PecScanner;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.Commands;
using RENLEZA.Win.UI.AC800PEC.ProjectTree.MenuItems;
using RENLEZA.Win.UI.AC800PEC.Properties;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.Target;
using RENLEZA.Win.UI.AC800PEC.VirtualController;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using PECConfigurator.PecScanner.BL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.AC800PEC.ProjectTree
{
	/// <summary>
	/// Parent node for online controllers; it holds the shared services that every
	/// ControllerNodeHandler child receives.
	/// </summary>
	internal class ControllersParentNodeHandler : FakeCombinedPecTargetNodeHandler<IOnlineCombinedPecTarget>
	{
		private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;

		private readonly SystemDownloadManager _systemDownloadManager;

		private readonly ControllerContextMenus _contextMenuContext;

		private readonly ValidateConfigViewHandler _tabValidator;

		private readonly UpdateManager _updateManager;

		/// <summary>
		/// The device registry, scanner and creator stay lazy: their Value is read only when a scan
		/// or batch runs, and the uncreated Lazy wrappers go to each OnlineTargetWriter.
		/// </summary>
		private readonly Lazy<IDeviceRegistry> _lazyDeviceRegistry;

		private readonly IWin32Window _owner;

		/// <summary>
		/// Built in the constructor rather than injected, so the reboot form uses the same
		/// SystemDownloadManager that the reboot menu condition checks.
		/// </summary>
		private readonly RebootFormService _rebootFormService;

		private readonly Lazy<IPecScanner> _lazyPecScanner;

		private readonly ITransientRecorderModelFileCreator _transientRecorderModelFileCreator;

		/// <summary>
		/// Passed unchanged to each ControllerNodeHandler, as are the transient recorder file
		/// creator and the operation runner.
		/// </summary>
		private readonly CtRegistryHandler<IVirtualCombinedPecTarget> _virtualDevicesRegistryHandler;

		private readonly OperationRunner _operationRunner;

		private readonly Lazy<IPecCreator> _lazyPecCreator;

		private readonly IModelContainer<LicensingSettingsModel> _licensingSettingsModelContainer;

		private readonly ISecurePasswordStore _securePasswordStore;

		/// <summary>
		/// A new group is built on every read; each key names a context menu item on the node's
		/// strip and is bound to the command it runs.
		/// </summary>
		protected override IItemsGroup ItemsGroup => new ContextMenuItemsGroup(base.Node.ContextMenuStrip, ToItems(new Dictionary<string, ICommand>
		{
			{
				"contextMenuControllersAddController",
				new InjectedCommand(AddController)
			},
			{
				"contextMenuControllersScanControllers",
				new InjectedCommand(ScanControllers)
			},
			{
				"systemRebootToolStripMenuItem",
				new InjectedCommand(delegate
				{
					// Reboot is offered only while at least one controller is online and no system
					// download is running; the other commands carry no condition.
					return PecTargetList.OnlineControllers().Any() && !_systemDownloadManager.SystemDownloadActive;
				}, SystemReboot)
			},
			{
				"executeBatchToolStripMenuItem",
				new InjectedCommand(ExecuteBatch)
			}
		}));

		/// <summary>
		/// Each controller gets its own installer services and store, reload and remove commands,
		/// all built around that single target.
		/// </summary>
		protected override ProjectTreeNode CreateTargetNode(IOnlineCombinedPecTarget combinedPecTarget)
		{
			// The OnlineTargetWriter is created per node but shares the target list and the lazy
			// registry and scanner with all other nodes.
			ControllerNodeHandler nodeHandler = new ControllerNodeHandler(_appEnvironmentSettings, combinedPecTarget, _updateManager, new DownloadArchiveToControllerInstallerFormService(_owner, PecTargetList, _updateManager), new ControllerInstallerFormService(combinedPecTarget, _owner, PecTargetList, _updateManager), new StoreConfigurationCommand(combinedPecTarget, _tabValidator, new OnlineTargetWriter(PecTargetList, _lazyDeviceRegistry, _lazyPecScanner), base.DialogsService), new ReloadConfigurationCommand(combinedPecTarget, _updateManager, base.DialogsService), CreateRemoveCommand(combinedPecTarget), _contextMenuContext, _transientRecorderModelFileCreator, _virtualDevicesRegistryHandler, _operationRunner, _licensingSettingsModelContainer, _securePasswordStore, base.DialogsService);
			return new ProjectTreeNode(nodeHandler, combinedPecTarget.Identification, combinedPecTarget.PecTarget.Identification);
		}

		/// <summary>
		/// Child keys are compared through NodeHandler.IpAddressComparer, with referenceValue as
		/// the fixed side of each comparison.
		/// </summary>
		protected override IComparable<string> CreateKeysComparer(string referenceValue)
		{
			return new NodeHandler.IpAddressComparer(referenceValue);
		}

		/// <summary>
		/// The base receives the controller context menu taken from contextMenuContext; the other
		/// services are checked for null and then stored.
		/// </summary>
		public ControllersParentNodeHandler(AppEnvironmentSettingsProvider appEnvironmentSettings, SystemDownloadManager systemDownloadManager, IPecTargetList pecTargetList, ControllerContextMenus contextMenuContext, PecRegistryHandler pecRegistryHandler, ICTEnvironment environment, ValidateConfigViewHandler tabValidator, UpdateManager updateManager, Lazy<IDeviceRegistry> lazyDeviceRegistry, IWin32Window owner, Lazy<IPecScanner> lazyPecScanner, Lazy<IPecCreator> lazyPecCreator, IDialogsService dialogsService, ITransientRecorderModelFileCreator transientRecorderModelFileCreator, CtRegistryHandler<IVirtualCombinedPecTarget> virtualDevicesRegistryHandler, OperationRunner operationRunner, IModelContainer<LicensingSettingsModel> licensingSettingsModelContainer, ISecurePasswordStore securePasswordStore)
			: base(pecTargetList, pecRegistryHandler, contextMenuContext.Controller, dialogsService)
		{
			if (appEnvironmentSettings == null)
			{
				throw new ArgumentNullException("appEnvironmentSettings");
			}
			if (systemDownloadManager == null)
			{
				throw new ArgumentNullException("systemDownloadManager");
			}
			if (contextMenuContext == null)
			{
				throw new ArgumentNullException("contextMenuContext");
			}
			if (tabValidator == null)
			{
				throw new ArgumentNullException("tabValidator");
			}
			if (updateManager == null)
			{
				throw new ArgumentNullException("updateManager");
			}
			if (lazyDeviceRegistry == null)
			{
				throw new ArgumentNullException("lazyDeviceRegistry");
			}
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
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
			if (virtualDevicesRegistryHandler == null)
			{
				throw new ArgumentNullException("virtualDevicesRegistryHandler");
			}
			if (licensingSettingsModelContainer == null)
			{
				throw new ArgumentNullException("licensingSettingsModelContainer");
			}
			if (securePasswordStore == null)
			{
				throw new ArgumentNullException("securePasswordStore");
			}
			if (environment == null)
			{
				throw new ArgumentNullException("environment");
			}
			_appEnvironmentSettings = appEnvironmentSettings;
			_systemDownloadManager = systemDownloadManager;
			_contextMenuContext = contextMenuContext;
			_tabValidator = tabValidator;
			_updateManager = updateManager;
			_lazyDeviceRegistry = lazyDeviceRegistry;
			_owner = owner;
			_rebootFormService = new RebootFormService(_systemDownloadManager, owner);
			_lazyPecScanner = lazyPecScanner;
			_lazyPecCreator = lazyPecCreator;
			_transientRecorderModelFileCreator = transientRecorderModelFileCreator;
			_virtualDevicesRegistryHandler = virtualDevicesRegistryHandler;
			_operationRunner = operationRunner;
			_licensingSettingsModelContainer = licensingSettingsModelContainer;
			_securePasswordStore = securePasswordStore;
		}

		/// <summary>
		/// Wrapped in ExecuteSth under the label "Add controller"; the registry handler receives
		/// the entered IP address as a string, and a cancelled dialog adds nothing.
		/// </summary>
		private void AddController()
		{
			ExecuteSth("Add controller", delegate
			{
				using (IpAddressForm ipAddressForm = new IpAddressForm())
				{
					if (ipAddressForm.ShowDialog() == DialogResult.OK)
					{
						base.RegistryHandler.Add(ipAddressForm.IpAddress.ToString());
					}
				}
			});
		}

		private void ScanControllers()
		{
			try
			{
				// Reading Value here creates the scanner and the creator on the first scan, and
				// later scans reuse them.
				using (ScannedPECForm scannedPECForm = new ScannedPECForm(base.RegistryHandler, _lazyPecScanner.Value, _lazyPecCreator.Value))
				{
					scannedPECForm.ShowDialog(_owner);
				}
			}
			catch (SocketException ex)
			{
				// Only a SocketException is caught; it is logged and shown as a warning that the
				// scanner port could not be opened, while any other exception propagates.
				CTLog.Instance.Log(ex);
				Dialogs.ShowWarning(_owner, Resources.FailedToOpenPecScannerProtocolPort);
			}
		}

		private void SystemReboot()
		{
			// The select is deferred, so the FTP-only targets are built from the online
			// controllers at the time ShowRebootForm enumerates the query, one per controller.
			_rebootFormService.ShowRebootForm(from controller in PecTargetList.OnlineControllers()
				select PecTargetFactory.CreateFtpOnlyPecTarget(controller.Identification));
		}

		private void ExecuteBatch()
		{
			// The filter resolves to the localized "batch files" caption with the pattern
			// "*.pectoolbatch", and only files that already exist are accepted.
			using (OpenFileDialog openFileDialog = new OpenFileDialog
			{
				Filter = string.Format("{0}|*.{1}", Resources.BatchFiles, "pectoolbatch"),
				CheckFileExists = true
			})
			{
				if (openFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				// FileShare.ReadWrite lets the file stay open in other programs while it is read;
				// the stream is disposed once Execute returns.
				using (FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// The device registry is created here if no earlier command has needed it.
					new BatchExecutor(base.RegistryHandler, _lazyDeviceRegistry.Value, fileStream, DialogsService).Execute();
				}
			}
		}
	}

	/// <summary>
	/// Parent node for offline controllers, which are added by an identifier rather than an IP
	/// address.
	/// </summary>
	internal class OfflineParentNodeHandler : FakeCombinedPecTargetNodeHandler<IOfflineCombinedPecTarget>
	{
		private readonly AppEnvironmentSettingsProvider _appEnvironment;

		protected override IItemsGroup ItemsGroup => new ContextMenuItemsGroup(base.Node.ContextMenuStrip, ToItems(new Dictionary<string, ICommand>
		{
			{
				"contextMenuAddOfflineControllerTool",
				new InjectedCommand(AddOfflineController)
			}
		}));

		public OfflineParentNodeHandler(OfflineDeviceRegistryHandler pecRegistryHandler, IPecTargetList pecTargetList, ContextMenuStrip offlineNodeContextMenu, AppEnvironmentSettingsProvider appEnvironment, IDialogsService dialogsService)
			: base(pecTargetList, pecRegistryHandler, offlineNodeContextMenu, dialogsService)
		{
			if (appEnvironment == null)
			{
				throw new ArgumentNullException("appEnvironment");
			}
			if (dialogsService == null)
			{
				throw new ArgumentNullException("dialogsService");
			}
			_appEnvironment = appEnvironment;
		}

		/// <summary>
		/// The form receives the target list; the identifier it returns goes to the registry
		/// handler, and a cancelled dialog adds nothing.
		/// </summary>
		private void AddOfflineController()
		{
			ExecuteSth("Add offline controller", delegate
			{
				using (OfflineControllerForm offlineControllerForm = new OfflineControllerForm(PecTargetList))
				{
					if (offlineControllerForm.ShowDialog() == DialogResult.OK)
					{
						base.RegistryHandler.Add(offlineControllerForm.OfflineControllerId);
					}
				}
			});
		}

		protected override ProjectTreeNode CreateTargetNode(IOfflineCombinedPecTarget combinedPecTarget)
		{
			// Offline children get only a remove command from the base and the environment
			// settings used to locate import files.
			OfflineTargetNodeHandler nodeHandler = new OfflineTargetNodeHandler(combinedPecTarget, CreateRemoveCommand(combinedPecTarget), _appEnvironment, base.DialogsService);
			return new ProjectTreeNode(nodeHandler, combinedPecTarget.Identification, combinedPecTarget.PecTarget.Identification);
		}
	}

	/// <summary>
	/// Handler for a single offline controller node, offering removal and runtime data import.
	/// </summary>
	internal class OfflineTargetNodeHandler : PecTargetNodeHandler<IOfflineCombinedPecTarget>
	{
		private readonly ICommand _removeCommand;

		private readonly AppEnvironmentSettingsProvider _appEnvironment;

		protected override IItemsGroup ItemsGroup => new ContextMenuItemsGroup(base.Node.ContextMenuStrip, ToItems(new Dictionary<string, ICommand>
		{
			{
				"removeFromProjectToolStripMenuItem",
				_removeCommand
			},
			{
				"importRuntimeDataToolStripMenuItem",
				new InjectedCommand(LoadRuntimeData)
			}
		}));

		public OfflineTargetNodeHandler(IOfflineCombinedPecTarget combinedPecTarget, ICommand removeCommand, AppEnvironmentSettingsProvider appEnvironment, IDialogsService dialogsService)
			: base(combinedPecTarget, dialogsService)
		{
			if (removeCommand == null)
			{
				throw new ArgumentNullException("removeCommand");
			}
			if (appEnvironment == null)
			{
				throw new ArgumentNullException("appEnvironment");
			}
			_removeCommand = removeCommand;
			_appEnvironment = appEnvironment;
		}

		public override SelectionParams GetSelectionParams()
		{
			return new SelectionParams
			{
				CombinedPecTarget = base.CombinedPecTarget,
				Type = base.PecTarget.Type
			};
		}

		/// <summary>
		/// Delete runs the remove command only when it can execute; every other key is ignored.
		/// </summary>
		public override void OnTreeViewKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && _removeCommand.CanExecute)
			{
				_removeCommand.Execute();
			}
		}

		/// <summary>
		/// A cancelled dialog returns from inside the try, so the tooltip stays unchanged.
		/// </summary>
		private void LoadRuntimeData()
		{
			string runtimeDataLoadFile = GetRuntimeDataLoadFile();
			try
			{
				if (runtimeDataLoadFile == null)
				{
					return;
				}
				// A load failure is logged under the target's identification and not rethrown, so
				// the tooltip below is still set to the chosen path.
				base.CombinedPecTarget.LoadRuntimeData(runtimeDataLoadFile);
			}
			catch (Exception e)
			{
				CTLog.Instance.Log(base.CombinedPecTarget.Identification, e);
			}
			base.Node.ToolTipText = runtimeDataLoadFile;
		}

		/// <summary>
		/// The dialog starts in the parent of the export folder, because GetDirectoryName drops the
		/// last path segment: "C:\Data\Export" gives "C:\Data". A cancel returns null.
		/// </summary>
		private string GetRuntimeDataLoadFile()
		{
			using (OpenFileDialog openFileDialog = new OpenFileDialog
			{
				RestoreDirectory = true,
				DefaultExt = ".zip",
				Filter = Resources.Offline_files,
				InitialDirectory = Path.GetDirectoryName(_appEnvironment.GetExportFolder())
			})
			{
				return (openFileDialog.ShowDialog() == DialogResult.OK) ? openFileDialog.FileName : null;
			}
		}
	}

	/// <summary>
	/// Adds nothing to NodeHandler and gives the main project node its own handler type.
	/// </summary>
	internal class MainProjectNodeHandler : NodeHandler
	{
	}

	/// <summary>
	/// Tree node that owns its handler and exposes it through Handler, so tree events can reach the
	/// handler of the clicked node.
	/// </summary>
	internal class ProjectTreeNode : TreeNode
	{
		private readonly NodeHandler _nodeHandler;

		public NodeHandler Handler => _nodeHandler;

		/// <summary>
		/// The text is both the display text and the Name key, and the same image is used whether
		/// or not the node is selected.
		/// </summary>
		public ProjectTreeNode(NodeHandler nodeHandler, string text, int imageIndex)
			: base(text, imageIndex, imageIndex)
		{
			if (nodeHandler == null)
			{
				throw new ArgumentNullException("nodeHandler");
			}
			_nodeHandler = nodeHandler;
			base.Name = text;
		}

		/// <summary>
		/// The key and the display text are separate here, and no image index is given.
		/// </summary>
		public ProjectTreeNode(NodeHandler nodeHandler, string key, string text)
			: base(text)
		{
			if (nodeHandler == null)
			{
				throw new ArgumentNullException("nodeHandler");
			}
			_nodeHandler = nodeHandler;
			base.Name = key;
		}

		/// <summary>
		/// Sets the back-reference that lets the handler reach this node's context menu and
		/// tooltip; until it runs, the handler has no node from this class.
		/// </summary>
		public void BindHandler()
		{
			_nodeHandler.Node = this;
		}
	}
}
