/*
 * Hosts the main window content: controller navigation on the left, plugin module tabs on the
 * right, a status panel that can collapse, the menus and a status strip. The constructor checks
 * and stores the injected services, builds the designer layout, initialises the devices and starts
 * watching transient-recorder auto reads. The Load handler then builds the navigation control and
 * the tabs. When navigation selects a controller, the tabs are filtered to those its plugins
 * accept, that controller's last chosen tab is restored from the runtime cache and the visible
 * plugin is refreshed. Project commands replace or copy the working configuration XML and restart
 * the application. Closing runs a two-stage background sequence that waits for update threads,
 * then disposes the form on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.CT.HelpManager;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Win.UI.LanguageSettings;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Log;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.TransientRecorder;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers.VirtualRegistryHandlers;
using RENLEZA.Win.UI.AC800PEC.Settings;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.MainTabs;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model.BatchProject;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.PecScanner.BL;

namespace RENLEZA.Win.UI.AC800PEC
{
    /// <summary>
    /// This is the Main Tab Control that will hold the other user controls.
    /// </summary>
    public partial class MainUserControl : CTUserControl
    {
        /// <summary>
        /// Key prefix that is combined with a controller identification in RuntimeCache, so each
        /// controller keeps its own last selected tab.
        /// </summary>
        private const string CacheSelectedMainTab = "SelectedMainTab";
        /// <summary>
        /// Default base name offered by save-as until a project is opened or saved; NewProject
        /// resets to it.
        /// </summary>
        private const string UntitledProject = "Untitled";
        private readonly RENLEZA.Framework.Plugins.Environment.AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly Func<ApplicationSettingsDialog> _applicationSettingsDialogFactory;
        private readonly IDeviceRegistry _deviceRegistry;
        private readonly IStatusControl _statusControl;
        /// <summary>
        /// Every module tab, created once in CreateTabPages. The tab control shows only the subset
        /// the selected controller allows, so this list is the source for each rebuild.
        /// </summary>
        private readonly List<TabPage> _tabPages = new List<TabPage>();
        private readonly ApplicationModuleHandler _moduleHandler;
        private readonly ZipArchiveSettingsProvider _zipArchiveSettingsProvider;
        private readonly Lazy<IDeviceRegistry> _lazyDeviceRegistry;
        private readonly Lazy<IOfflineDataProcessing> _lazyOfflineDataProcessing;
        private readonly Lazy<OperationRunner> _lazyOperationRunner;
        /// <summary>
        /// Controller last selected in navigation. While it is null, OnSelectedTabChanged skips
        /// caching and plugin refresh.
        /// </summary>
        private  ICombinedPecTarget _currentPecTarget;
        private NavigationControl _navigationControl;
        private  IPecTargetList _pecTargetList;
        /// <summary>
        /// Set just before Application.Restart so that Close skips the exit confirmation during a
        /// restart.
        /// </summary>
        private bool _restarting;
        private const string RestartNotificationExe = "RestartNotification.exe";
        private const string TaldazaConfigurationXml = "taldaza-configuration.xml";
        /// <summary>
        /// Tab of the module whose id is "PecTool/TransientRecorder". It stays null when no such
        /// module is loaded, and SetAutoreadState then does nothing.
        /// </summary>
        private TabPage _trTabPage;
        private readonly Lazy<IOpener> _lazyManualOpener;
        private readonly UpdateManager _updateManager;
        /// <summary>
        /// Number of auto reads that have begun and not yet finished, across all recorders. It is
        /// changed with Interlocked because recorder events may arrive on threads other than the UI
        /// thread.
        /// </summary>
        private int _trecTransmissionCount;
        private readonly Lazy<IPecScanner> _lazyPecScanner;
        private readonly IDialogsService _dialogsService;
        private readonly Lazy<IBatchProjectReader> _batchProjectReader;
        private readonly ITransientRecorderModelFileCreator _transientRecorderModelFileCreator;
        private readonly OperationRunner _operationRunner;
        private readonly IModelContainer<LicensingSettingsModel> _licensingSettingsModelContainer;
        private readonly ISecurePasswordStore _securePasswordStore;
        private readonly Lazy<IPecCreator> _lazyPecCreator;
        /// <summary>
        /// Base file name, without extension, that the save dialog proposes.
        /// </summary>
        private string _loadedFilename = UntitledProject;

        public MainUserControl(ApplicationModuleHandler applicationModuleHandler,
                               Func<ApplicationSettingsDialog> applicationSettingsDialogFactory,
                               IDeviceRegistry deviceRegistry,
                               AppEnvironmentSettingsProvider appEnvironmentSettings,
                               ICTEnvironment environment,
                               Lazy<IDeviceRegistry> lazyDeviceRegistry,
                               ITaldazaConfigurationManager taldazaConfigurationManager,
                               IStatusControl statusControl,
                               Lazy<IOfflineDataProcessing> lazyOfflineDataProcessing,
                               Lazy<OperationRunner> lazyOperationRunner,
                               Lazy<IOpener> lazyManualOpener,
                               Lazy<IPecScanner> lazyPecScanner,
                               Lazy<IPecCreator> lazyPecCreator,
                               IDialogsService dialogsService,
                               UpdateManager updateManager,
                               Lazy<IBatchProjectReader> batchProjectReader,
                               ITransientRecorderModelFileCreator transientRecorderModelFileCreator,
                               OperationRunner operationRunner,
                               IModelContainer<LicensingSettingsModel> licensingSettingsModelContainer,
                               ISecurePasswordStore securePasswordStore)
        {
            // Each listed dependency is checked before anything is stored, so a missing one throws
            // before InitializeComponent creates any control.
            if (applicationSettingsDialogFactory == null)
            {
                throw new ArgumentNullException("applicationSettingsDialogFactory");
            }
            if (deviceRegistry == null)
            {
                throw new ArgumentNullException("deviceRegistry");
            }
            if ((appEnvironmentSettings == null))
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }
            if ((lazyOfflineDataProcessing == null))
            {
                throw new ArgumentNullException("lazyOfflineDataProcessing");
            }
            if ((lazyOperationRunner == null))
            {
                throw new ArgumentNullException("lazyOperationRunner");
            }
	        if(lazyPecScanner == null)
		        throw new ArgumentNullException("lazyPecScanner");
	        if(lazyPecCreator == null)
		        throw new ArgumentNullException("lazyPecCreator");
	        if(updateManager == null)
		        throw new ArgumentNullException("updateManager");   
            if (batchProjectReader == null)
                throw new ArgumentNullException("batchProjectReader");
            if (transientRecorderModelFileCreator == null)
                throw new ArgumentNullException("transientRecorderModelFileCreator");
            if (operationRunner == null)
	        {
                throw new ArgumentNullException("operationRunner");
	        }
            if (licensingSettingsModelContainer == null)
                throw new ArgumentNullException("licensingSettingsModelContainer");
            if (securePasswordStore == null)
                throw new ArgumentNullException("securePasswordStore");
            if (dialogsService == null)
                throw new ArgumentNullException("dialogsService");

            _statusControl = statusControl;
            _lazyOfflineDataProcessing = lazyOfflineDataProcessing;
            _lazyOperationRunner = lazyOperationRunner;
            _applicationSettingsDialogFactory = applicationSettingsDialogFactory;
            _deviceRegistry = deviceRegistry;
            _appEnvironmentSettings = appEnvironmentSettings;
            _lazyDeviceRegistry = lazyDeviceRegistry;
            _lazyManualOpener = lazyManualOpener;
	        _lazyPecScanner = lazyPecScanner;
            _lazyPecCreator = lazyPecCreator;
	        _updateManager = updateManager;
            _batchProjectReader = batchProjectReader;
            _transientRecorderModelFileCreator = transientRecorderModelFileCreator;
            _operationRunner = operationRunner;
            _licensingSettingsModelContainer = licensingSettingsModelContainer;
            _securePasswordStore = securePasswordStore;
            _dialogsService = dialogsService;

            // Creates the designer controls (split containers, tab control, image list, polling
            // timer). Load and every handler below rely on them, so this call must come before
            // those handlers run.
            InitializeComponent();
            
            _zipArchiveSettingsProvider = new ZipArchiveSettingsProvider(taldazaConfigurationManager);

            _moduleHandler = applicationModuleHandler;

            // Init midas here, because MainUserControl is created once when the program starts in 
            // contrast to AddInsTabUserControl, which is created also, when new model is loaded.
            DeviceInitializer.InitDevices((Form) null, environment);

            // Runs after device initialisation. Devices already in the registry are subscribed at
            // once, and later ones come through DeviceRegistered.
            SetupTrecAutoRead();
        }

        /// <summary>
        /// Builds the runtime layout once the control is loaded: navigation in the left panel, the
        /// status control in the lower panel, the module tabs and the timestamp timer.
        /// </summary>
        private  void MainUserControlLoad(object sender, EventArgs e)
        {
            // The shared controller list is fetched here rather than in the constructor. Until
            // Load runs it is null, and CheckForChangedConfigurationItems then reports no changes.
            _pecTargetList = MainPecTargetList.GetInstance();

            var operationRunner = _lazyOperationRunner.Value;

            // The controller, offline, virtual-device and archive registry handlers are all built
            // on the same target list and handed to the navigation control.
            var pecRegistryHandler = new PecRegistryHandler(AppEnvironment,
                                                              _pecTargetList,
                                                              _lazyOfflineDataProcessing.Value,
                                                              operationRunner);
            var offlineRegistyHandler = new OfflineDeviceRegistryHandler(AppEnvironment, _pecTargetList, operationRunner);

            var virtualDeviceRegistryHandler = new VirtualDeviceRegistryHandler(AppEnvironment, _pecTargetList);

            var archiveRegistryHandler = new ArchivesRegistryHandler(AppEnvironment, _pecTargetList, _zipArchiveSettingsProvider);
            _navigationControl = new NavigationControl(AppEnvironment,
                                                       NavigationControlNodeChangedEvent,
                                                       _pecTargetList,
                                                       _updateManager,
                                                       pecRegistryHandler,
                                                       archiveRegistryHandler,
                                                       offlineRegistyHandler,
                                                       virtualDeviceRegistryHandler,
                                                       _appEnvironmentSettings,
                                                       _lazyDeviceRegistry,
	                                                   _lazyPecScanner,
                                                       _lazyPecCreator,
                                                       _dialogsService,
                                                       _batchProjectReader,
                                                       _transientRecorderModelFileCreator,
                                                       _operationRunner,
                                                       _licensingSettingsModelContainer,
                                                       _securePasswordStore)
                                     {Dock = DockStyle.Fill};
            // The status control sits in the lower panel of splitContainer1. That panel starts
            // collapsed and is opened by StatusWorking and closed by StatusIdle.
            var statusControl = (Control) _statusControl;
            statusControl.Dock = DockStyle.Fill;
            splitContainer1.Panel2.Controls.Add(statusControl);
            var statusHandle = statusControl.Handle; // made here, on the UI thread: the status events of worker threads Invoke onto it
            splitContainer1.Panel2Collapsed = true;
            splitContainer2.Panel1.Controls.Add(_navigationControl);
            // CreateTabPages fills _tabPages, which NavigationControlNodeChangedEvent filters.
            // Here it runs before navigation is initialised.
            CreateTabPages();
            _statusControl.StatusWorking += OnStatusWorking;
            _statusControl.StatusIdle += OnStatusIdle;

            // The navigation control calls NavigationControlValidateConfigView to check a
            // controller's configuration views.
            _navigationControl.Init(NavigationControlValidateConfigView);

            StartTimeStampPollingTimer();
        }

        /// <summary>
        /// Returns true when at least one controller in the list is NotSynced. For example, with
        /// three targets and one NotSynced the result is true, and closing asks before changes are
        /// lost.
        /// </summary>
        private bool CheckForChangedConfigurationItems()
        {
            if (_pecTargetList != null)
            {
                return _pecTargetList.Values.Any(
                    combinedPecTarget => combinedPecTarget.PecTarget.SyncStatus == SyncStatus.HostChanged);
            }
            return false;
        }

        private void OnStatusWorking(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = false;
        }

        private void OnStatusIdle(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = true;
        }

        /// <summary>
        /// Validation callback for navigation. A null target counts as valid. Otherwise every
        /// module implementing IConfigViewProvider validates the target's configuration view.
        /// </summary>
        private bool NavigationControlValidateConfigView(ICombinedPecTarget combinedPecTarget, ref string validationErrorString)
        {
            if (combinedPecTarget == null)
            {
                return true;
            }
            var isOk = true;
            try
            {
                // The loop does not stop at the first failure, so each failing provider can add
                // its text to validationErrorString. A single false makes the whole result false.
                foreach(ModuleInfo appModule in _moduleHandler.AppModules)
                {
                    var validateTab = appModule.ProviderIoC.GetModule() as IConfigViewProvider;
                    if (validateTab != null)
                    {
                        if (!validateTab.ValidateConfigView(combinedPecTarget.PecTarget, ref validationErrorString))
                        {
                            isOk = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and shown but does not force the result to false. isOk
                // keeps whatever the providers before it returned.
                CTLog.Instance.Log(combinedPecTarget.Identification, ex);
                _dialogsService.ShowError(string.Format("ValidateTabEvent: {0}", ex.Message));
            }

            return isOk;
        }

        /// <summary>
        /// Called by navigation on each selection. It shows only the tabs that the selected
        /// controller type and major release accept, restores that controller's remembered tab,
        /// updates the window title and refreshes the visible plugin.
        /// </summary>
        private void NavigationControlNodeChangedEvent(Navigation.SelectionParams selectionParams)
        {
            if (selectionParams == null)
            {
                throw new ArgumentNullException("selectionParams");
            }
            var combinedPecTarget = (CombinedPecTarget) selectionParams.CombinedPecTarget;
            // When nothing is selected, the tabs are hidden and the title loses its controller
            // suffix.
            if (combinedPecTarget == null)
            {
                _tabControl.Visible = false;
                ParentForm.Text = "AC 800PEC Tool";
                return;
            }
            try
            {
                _tabControl.SuspendLayout();
                // The current target is set before the tabs change, so the later refresh and cache
                // calls use the new controller.
                _currentPecTarget = combinedPecTarget;
                combinedPecTarget.Select();
                // Unhooked while the pages are cleared, re-added and reselected. Otherwise those
                // changes would raise OnSelectedTabChanged and cache intermediate tabs under the
                // new controller.
                _tabControl.Selected -= OnSelectedTabChanged;
                // Each tab's Tag is its module provider, cast here to IPluginTabManagement. If a
                // type accepts modules A and C out of A, B and C, the result is [A, C] in creation
                // order.
                List<TabPage> newTabPages = (from tab in _tabPages
                                             where ((IPluginTabManagement)tab.Tag).IsPluginVisible(selectionParams.Type, selectionParams.MajorRelease)
                                             select tab).ToList();
                // When the control already shows exactly this sequence, the pages are left alone
                // and no rebuild happens.
                if (!newTabPages.SequenceEqual(_tabControl.TabPages.Cast<TabPage>()))
                {
                    // Reassign all the tabs because we need to add the tabs that have been
                    // removed since the last time.
                    // Deselected first: Mono keeps the index of a removed page when a module throws while its page
                    // is removed, and then paints that index (GetTabRect) on a control without that page.
                    _tabControl.SelectedIndex = -1;
                    _tabControl.TabPages.Clear();
                    _tabControl.TabPages.AddRange(newTabPages.ToArray());
                }

                // The cached tab for this controller wins. When none is cached, the current first
                // tab page is passed as the fallback.
                TabPage selectedTab = GetSelectedTabFromCache(combinedPecTarget.Identification);
                if (selectedTab != null)
                {
                    _tabControl.SelectedTab = selectedTab;
                }
                // Re-hooked only after the rebuild and reselection, so user tab clicks are cached
                // again from here on.
                _tabControl.Selected += OnSelectedTabChanged;
                ParentForm.Text = String.Format("AC 800PEC Tool - {0}", combinedPecTarget.UserFriendlyIdentification);
                UpdatePluginDataForNewController();
            }
            catch (Exception e)
            {
                CTLog.Instance.Log(combinedPecTarget.Identification, e);
                _dialogsService.ShowError(String.Format(Properties.Resources.ControllerChangedEventMessage, e.Message));
            }
            finally
            {
                // Runs even after an error, so a failed switch still leaves the tabs visible and
                // layout resumed.
                _tabControl.Visible = true;
                _tabControl.ResumeLayout(true);                
            }
        }

        /// <summary>
        /// Asks for confirmation unless a restart is in progress. It then runs two background
        /// stages that share one CloseProjectArgs: the first waits for update work, the second
        /// waits for the first and disposes the form.
        /// </summary>
        public void Close()
        {
            if (_restarting != true)
            {
                if (_dialogsService.ShowYesNo(Properties.Resources.Exit_Question) == DialogResult.No)
                {
                    return;
                }
            }

            try
            {
                var arg = new CloseProjectArgs();
                // Stage one returns false when the user keeps unsaved changes or an error occurs.
                // The form then stays open and stage two never starts.
                if (CloseWithSaveInThread(arg))
                {
                    CloseFormInThread(arg);                    
                }
            }
            catch (Exception e)
            {
                CTLog.Instance.Log(e);
                _dialogsService.ShowError("Close error: " + e.Message);
            }
        }

        /// <summary>
        /// Confirms loss of unsynced changes, disables the UI and queues a pool thread that stops
        /// updates and then signals arg.WaitHandle. Exceptions are reported through ProcessBoolFunc
        /// and yield false.
        /// </summary>
        private bool CloseWithSaveInThread(CloseProjectArgs arg)
        {
            return ProcessBoolFunc("Close project error: {0}", "Close project error", () =>
                {
                    // Any answer other than Yes cancels the close before the UI is disabled.
                    if (CheckForChangedConfigurationItems() && _dialogsService.ShowYesNo(Properties.Resources.LooseChangesMessage) != DialogResult.Yes)
                    {
                        return false;
                    }
                    
                    Busy(true);

                    // The return value only reports whether the work item was queued. The waiting
                    // happens later on the pool thread.
                    return ThreadPool.QueueUserWorkItem(o => ProcessAction("Close PECConfigurator error: {0}", "Close PECConfigurator error", () =>
                        {
                            WaitUntilUpdateManagerFinished();

                            if (arg != null && arg.WaitHandle != null)
                            {
                                // Signal that we're done saving projects.
                                arg.WaitHandle.Set();
                            }
                        }));
                });
        }

        /// <summary>
        /// Stops the update timer first so that no new update work starts. It then waits up to
        /// 60000 ms, one minute, for ThreadPoolManager threads. After a timeout it only warns, and
        /// closing continues.
        /// </summary>
        private void WaitUntilUpdateManagerFinished()
        {
            if (_updateManager == null)
            {
                return;
            }
            _updateManager.StopUpdateTimer();
            var success = ThreadPoolManager.WaitAllThreadsFinished(60000);
            if (!success)
            {
                _dialogsService.ShowWarning(Properties.Resources.TimeoutNotAllThreadHaveTerminated);
            }
        }

        /// <summary>
        /// Queues the second stage. It blocks a pool thread rather than the UI thread on
        /// arg.WaitHandle, so the first stage's pool work can run while the UI stays responsive.
        /// </summary>
        private void CloseFormInThread(CloseProjectArgs arg)
        {
            Busy(true);

            ThreadPool.QueueUserWorkItem(o => ProcessAction("Close PECConfigurator error: {0}", "Close PECConfigurator error", () =>
                {
                    // Wait for the CloseWithSaveInThread to finish. Important for saving.
                    if (arg != null && arg.WaitHandle != null)
                    {
                        arg.WaitHandle.WaitOne();
                    }

                    // We are now in a thread. We need to do the disposing from the control thread.
                    Invoke(new MethodInvoker(CloseForm));
                }));
        }

        /// <summary>
        /// Runs on the UI thread. The navigation and status controls are taken out of their panels
        /// and unhooked first, so disposing the parent form does not dispose the injected status
        /// control. The navigation control is cleaned up and disposed explicitly.
        /// </summary>
        private void CloseForm()
        {
            splitContainer2.Panel1.Controls.Remove(_navigationControl);
            splitContainer1.Panel2.Controls.Remove((Control) _statusControl);
            _statusControl.StatusWorking -= OnStatusWorking;
            _statusControl.StatusIdle -= OnStatusIdle;
            _navigationControl.CleanUp();
            _navigationControl.Dispose();
            ParentForm.Dispose();
        }

        /// <summary>
        /// Creates one tab per application module, with the module's control filling the page, and
        /// records the transient-recorder tab. The tab control and _tabPages receive the same
        /// ordered pages.
        /// </summary>
        private void CreateTabPages()
        {
            var tabPages = new List<KeyValuePair<int, TabPage>>();

            foreach (ModuleInfo appModule in _moduleHandler.AppModules)
            {
                IModuleProvider mainProvider = appModule.ProviderIoC;
                // Every module must be a Control; any other type throws InvalidCastException here.
                var control = (Control) mainProvider.GetModule();
                
                control.Dock = DockStyle.Fill;

                // The provider is kept in Tag because the selection handler casts it to
                // IPluginTabManagement to decide visibility.
                var tab = new TabPage(appModule.DisplayName)
                    {
                      Tag = mainProvider,
                      ToolTipText = appModule.Description,
                    };
                tab.Controls.Add(control);

                // Every key is 0. LINQ OrderBy is stable, so the sort keeps module order. For
                // example, modules X, Y and Z stay X, Y and Z.
                tabPages.Add(new KeyValuePair<int, TabPage>(0, tab));

                if (appModule.ModuleId == "PecTool/TransientRecorder")
                {
                    _trTabPage = tab;
                }
            }

            TabPage[] sortedTabPages = (from v in tabPages
                                        orderby v.Key
                                        select v.Value).ToArray();

            _tabControl.TabPages.AddRange(sortedTabPages);
            // Selects the first page only when at least one module exists.
            if (_tabControl.TabPages.Count > 0)
            {
                _tabControl.SelectedTab = _tabControl.TabPages[0];
            }
            _tabPages.AddRange(sortedTabPages);
        }

        /// <summary>
        /// With busy set to true, the whole control tree is disabled and the form shows the wait
        /// cursor. With false, both are reversed.
        /// </summary>
        private void Busy(bool busy)
        {
            ParentForm.Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
            splitContainer1.Enabled = !busy;
            SetEnableOfAllControls(this, !busy);
        }

        /// <summary>
        /// Recursively go thru the control and set all control states.
        /// </summary>
        private static void SetEnableOfAllControls(Control control, bool enabled)
        {
            control.Enabled = enabled;
            foreach (Control ctrl in control.Controls)
            {
                SetEnableOfAllControls(ctrl, enabled);
            }
        }

        /// <summary>
        /// Opens the configured log file in Notepad. A Win32Exception means Notepad could not be
        /// started and is reported with its name. Any other failure shows only its message.
        /// </summary>
        private void ShowLogTool(object sender, EventArgs e)
        {
            try
            {
                string configFile = FileUtil.GetConfigurationFilePath(Properties.Settings.Default.LogFile);
                Process.Start("notepad.exe", configFile);
            }
            catch (Win32Exception ex)
            {
                _dialogsService.ShowError(String.Format("{0}: {1}", ex.Message, "notepad.exe"));
            }
            catch (Exception ex1)
            {
                _dialogsService.ShowError(ex1.Message);
            }
        }

        private void ShowUserManual(object sender, EventArgs e)
        {
            // The opener gets this control as owner and the selected tab's Name as context (none while no tab is shown).
            _lazyManualOpener.Value.OpenManual(this, _tabControl.SelectedTab?.Name);
        }

        private void ShowApplicationSettings(object sender, EventArgs e)
        {
            using (Form dialog = _applicationSettingsDialogFactory())
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Replaces the working configuration with a file the user picks, then restarts the
        /// application so the new file is loaded. An invalid file or a failed copy aborts without
        /// restarting.
        /// </summary>
        private void OpenProject(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog { DefaultExt = "PECCFG", Filter = Properties.Resources.OpenFileDialog_peccfg, RestoreDirectory = true })
            {
                if (openFileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Schema validation runs before any file is touched, so a rejected file leaves the
                // working configuration unchanged.
                var sv = new SchemaVerification();
                bool isValid = sv.Validate(openFileDialog.FileName);
                if (!isValid)
                {
                    string errorString = String.Format(Properties.Resources.Illegal_configuration_file, sv.ValidationErrors);
                    _dialogsService.ShowError(errorString);
                    CTLog.Instance.Log(errorString);
                    return;
                }

                string taldazaConfigurationXmlFile = FileUtil.GetConfigurationFilePath(TaldazaConfigurationXml);
                try
                {
                    // Both files are set to Normal because File.Copy with overwrite fails on a
                    // read-only target. This also clears the read-only flag on the file the user
                    // chose.
                    File.SetAttributes(openFileDialog.FileName, FileAttributes.Normal);
                    File.SetAttributes(taldazaConfigurationXmlFile, FileAttributes.Normal);
                    File.Copy(openFileDialog.FileName, taldazaConfigurationXmlFile, true);
                    _loadedFilename = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    HandleError("OpenProject copy error: {0}", "OpenProject error", ex);
                    return;
                }
                // The notification process is started first, then _restarting is set so that a
                // Close reached during the restart does not ask for confirmation.
                Process.Start(FileUtil.GetAbsolutePath(RestartNotificationExe));
                this._restarting = true;
                Application.Restart();
            }
        }

        /// <summary>
        /// Copies the current working configuration to a path the user chooses, overwriting it. The
        /// chosen base name becomes the next suggestion. Copy errors are logged and shown.
        /// </summary>
        private void SaveProjectAs(object sender, EventArgs e)
        {
            using (var dlg = new SaveFileDialog { FileName = _loadedFilename, DefaultExt = "PECCFG", Filter = Properties.Resources.OpenFileDialog_peccfg, RestoreDirectory = true })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ProcessAction("SaveProjectAs copy error: {0}", "SaveProjectAs error", () =>
                {
                    string taldazaConfigurationXmlFile = FileUtil.GetConfigurationFilePath(TaldazaConfigurationXml);
                    File.Copy(taldazaConfigurationXmlFile, dlg.FileName, true);
                    _loadedFilename = Path.GetFileNameWithoutExtension(dlg.FileName);
                });
            }
        }

        /// <summary>
        /// Resets the working configuration to the shipped template and restarts. Any file error
        /// aborts before the restart.
        /// </summary>
        private void NewProject(object sender, EventArgs e)
        {
            string templateFile = FileUtil.GetAbsolutePath(@"taldaza-configuration.template");
            string configurationFile = FileUtil.GetConfigurationFilePath(TaldazaConfigurationXml);
            try
            {
                // File.Delete does not throw when the file is missing, so a first run with no
                // configuration still reaches the copy.
                File.Delete(configurationFile);

                File.Copy(templateFile, configurationFile, true);
                // The copy carries the template's attributes, so read-only is cleared to keep the
                // working file writable for later opens.
                File.SetAttributes(configurationFile, FileAttributes.Normal);
                _loadedFilename = UntitledProject;
            }
            catch (Exception ex)
            {
                HandleError("NewProject copy error: {0}", "NewProject error", ex);
                return;
            }
            Process.Start(FileUtil.GetAbsolutePath(RestartNotificationExe));
            this._restarting = true;
            Application.Restart();
        }

        /// <summary>
        /// Passes the current controller to the plugin on the selected tab. It returns quietly when
        /// there are no tabs, no selection, or a plugin that does not accept targets.
        /// </summary>
        private void UpdatePluginDataForNewController()
        {
            if (_tabControl.TabCount == 0)
            {
                return;
            }

            TabPage tabPage = _tabControl.SelectedTab;
            if (tabPage == null)
            {
                return;
            }

            // Each page holds exactly one child, the module control added in CreateTabPages.
            var mainTabUserControl = tabPage.Controls[0] as IPecTargetSink<ICombinedPecTarget>;
            if (mainTabUserControl == null)
            {
                return;
            }

            ProcessAction("UpdatePluginDataForNewController: UpdateView IMainTabProvider {0}", Properties.Resources.ControllerChangedEventTitle,
                () => mainTabUserControl.UpdateView(_currentPecTarget));
        }

        /// <summary>
        /// Logs the exception and shows a modal error box. The message format receives the
        /// exception text as {0}, for example "NewProject copy error: {0}".
        /// </summary>
        private static void HandleError(string message, string title, Exception e)
        {
            CTLog.Instance.Log(e);
            MessageBox.Show(String.Format(message, e.Message), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Runs an action inside ProcessBoolFunc, so any exception is logged and shown instead of
        /// propagating. The boolean result is always false and discarded.
        /// </summary>
        private static void ProcessAction(string message, string title, Action action)
        {
            ProcessBoolFunc(message, title, () => ProcessBoolFunc(message, title, () =>
                {
                    action();
                    return false;
                }));
        }

        /// <summary>
        /// Returns the function's result, or false after reporting an exception. Callers cannot
        /// tell a declined operation from a failed one.
        /// </summary>
        private static bool ProcessBoolFunc(string message, string title, Func<bool> func)
        {
            try
            {
                return func();
            }
            catch (Exception e)
            {
                HandleError(message, title, e);
                return false;
            }
        }

        /// <summary>
        /// Looks up the tab remembered for a controller. The first tab page, or null when there are
        /// none, is passed to RuntimeCache as the fallback.
        /// </summary>
        private TabPage GetSelectedTabFromCache(string identification)
        {
            TabPage firstTabControl = _tabControl.TabPages.Count == 0 ? null : _tabControl.TabPages[0];
            var id = RuntimeCache.CreateID(CacheSelectedMainTab, identification);
            return RuntimeCache.GetItem(id, firstTabControl);
        }

        /// <summary>
        /// Stores the tab page itself under the controller's key, so the lookup returns the same
        /// TabPage instance.
        /// </summary>
        private static void CacheSelectedTab(string identification, TabPage ultraTab)
        {
            var id = RuntimeCache.CreateID(CacheSelectedMainTab, identification);
            RuntimeCache.SetItem(id, ultraTab);
        }

        /// <summary>
        /// Remembers the user's tab choice for the current controller and refreshes that plugin and
        /// the timestamps. Switching tabs always clears the auto-read icon.
        /// </summary>
        private void OnSelectedTabChanged(object sender, TabControlEventArgs e)
        {
            if (_currentPecTarget != null)
            {
                CacheSelectedTab(_currentPecTarget.Identification, e.TabPage);
                UpdatePluginDataForNewController();
                UpdateTimeStampPanel();
            }
            SetAutoreadState(Color.Black);
        }

        /// <summary>
        /// The tick handler is added here, once, from Load. The designer sets the interval to 1000
        /// ms, so the panel refreshes every second.
        /// </summary>
        private void StartTimeStampPollingTimer()
        {
            timeStampPollingTimer.Tick += (sender, e) => UpdateTimeStampPanel();
            timeStampPollingTimer.Enabled = true;
            CTLog.Instance.Log("Start timestamp polling timer");
        }

        /// <summary>
        /// Shows the current time and the last update time of the selected plugin, if it implements
        /// IPluginTimeStamp. The time label always updates, even when there is no plugin.
        /// </summary>
        private void UpdateTimeStampPanel()
        {
            tsTime.Text = System.DateTime.Now.ToString("G", CultureInfo.CurrentCulture);

            // No tab selected
            if (_tabControl.SelectedTab == null)
            {
                return;
            }

            var pagePlugin = _tabControl.SelectedTab.Controls[0] as IPluginTimeStamp;
            // Mono raises Selected before it shows the page, whose module loads when shown: the polling timer reads it then
            if (pagePlugin == null || !_tabControl.SelectedTab.Visible)
            {
                return;
            }

            DateTime time = pagePlugin.GetLastUpdateTime();
            // A DateTime with zero ticks, the default value, means no update yet and shows an
            // empty label.
            tsLastUpdate.Text = time.Ticks == 0 ? string.Empty : string.Format(CultureInfo.CurrentCulture, "Last Update: {0}", time);
        }

        /// <summary>
        /// Subscribes every device already registered and follows later additions and removals, so
        /// auto-read events from any device with a transient-recorder manager reach this control.
        /// </summary>
        private void SetupTrecAutoRead()
        {
            var managers = _deviceRegistry.GetRegisteredDevices();
            foreach(IDeviceManager manager in managers)
            {
                SubscribeTrecAutoRead(manager);
            }
            _deviceRegistry.DeviceRegistered += DeviceRegistryDeviceRegistered;
            _deviceRegistry.DeviceRemoved += DeviceRegistryDeviceRemoved;
        }

        /// <summary>
        /// Devices without an ITrecManager are ignored. A disconnected device gets a
        /// connection-change handler instead, and its recorder events are subscribed on connect. A
        /// connected device with no recorders is not subscribed.
        /// </summary>
        private void SubscribeTrecAutoRead(IDeviceManager dev)
        {
            if (!dev.ServiceProvider.ProvidesService<ITrecManager>())
            {
                return;
            }

            // If there is no connection, there is no need to subscribe to any Trec events
            if (!dev.IsConnected)
            {
                dev.ConnectionStatusChange += DevConnectionStatusChange;
                return;
            }

            ITrecManager tr = dev.ServiceProvider.GetDeviceService<ITrecManager>();
            if (tr.GetRecorders().Count == 0)
            {
                return;
            }

            tr.AutoReadBegin += OnTrecDataTransmissionBegin; 
            tr.AutoReadFinished += OnTrecDataTransmissionFinished;
        }

        void DeviceRegistryDeviceRegistered(object sender, DeviceManagerEventArgs e)
        {
            SubscribeTrecAutoRead(e.Manager);
        }

        void DeviceRegistryDeviceRemoved(object sender, DeviceManagerEventArgs e)
        {
            IDeviceManager dev = e.Manager;
            // Removed first, because the connection handler is attached even to devices that never
            // got recorder subscriptions.
            dev.ConnectionStatusChange -= DevConnectionStatusChange;

            if (!dev.ServiceProvider.ProvidesService<ITrecManager>())
            {
                return;
            }

            ITrecManager tr = dev.ServiceProvider.GetDeviceService<ITrecManager>();
            tr.AutoReadBegin -= OnTrecDataTransmissionBegin; 
            tr.AutoReadFinished -= OnTrecDataTransmissionFinished;
        }

        /// <summary>
        /// Subscribes to auto-read events when a watched device reports Connected. Other states are
        /// ignored, and so is a recorder manager that has no recorders.
        /// </summary>
        void DevConnectionStatusChange(object sender, DeviceEventArgs e)
        {
            // Only subscribe to auto reads on connect
            if (e.ConnectionState != ConnectionStatus.Connected)
            {
                return;
            }

            // Retrieve device that state change was used for
            IDeviceManager manager = (IDeviceManager)sender;
            // The sender is the device manager that raised the event. It is the one
            // SubscribeTrecAutoRead attached this handler to.
            ITrecManager tr = manager.ServiceProvider.GetDeviceService<ITrecManager>();
            if (tr.GetRecorders().Count == 0)
            {
                return;
            }

            tr.AutoReadBegin -= OnTrecDataTransmissionBegin;
            tr.AutoReadFinished -= OnTrecDataTransmissionFinished;
            tr.AutoReadBegin += OnTrecDataTransmissionBegin; 
            tr.AutoReadFinished += OnTrecDataTransmissionFinished;
        }

        /// <summary>
        /// Counts a started auto read and shows the active icon on the transient-recorder tab.
        /// </summary>
        private void OnTrecDataTransmissionBegin(ITransientRecorder recorder)
        {
            Interlocked.Increment(ref _trecTransmissionCount);
            SetAutoreadState(Color.Yellow);
        }

        /// <summary>
        /// Shows auto-read state as an icon on the transient-recorder tab. The colour is only a
        /// state token: black clears the icon, yellow means active, green means finished, and any
        /// other colour changes nothing.
        /// </summary>
        private void SetAutoreadState(Color color)
        {
            if (_trTabPage == null)
                return;

            // We must do this through the UI thread
            if (InvokeRequired)
            {
                Action<Color> action = SetAutoreadState;
                // Recorder events may be raised on worker threads, and tab pages may only be
                // changed on the UI thread, so the call is sent back through Invoke.
                Invoke(action, new object[] { color });
                return;
            }

            // Default color
            if (color == Color.Black)
            {
                // An ImageIndex of -1 removes the image from the tab.
                _trTabPage.ImageIndex = -1;
            }
            // Active autoread
            else if (color == Color.Yellow)
            {
                // Index 1 is the image the designer names "yellow.png".
                _trTabPage.ImageIndex = 1;
            }
            // Successful autoread
            else if (color == Color.Green)
            {
                // Index 0 is the image the designer names "green.png".
                _trTabPage.ImageIndex = 0;
            }
        }

        /// <summary>
        /// The icon turns green only when the last outstanding read finishes. With two reads
        /// running, the count goes 1, 2, then 1 (still yellow), then 0 (green).
        /// </summary>
        private void OnTrecDataTransmissionFinished(ITransientRecorder recorder)
        {
            int count = Interlocked.Decrement(ref _trecTransmissionCount);
            
            if (count == 0)
            {
                SetAutoreadState(Color.Green);
            }
            else if(count < 0)
            {
                // A finish without a matching begin, for example one that started before the
                // subscription, would push the count below zero. It is reset so that later reads
                // count from zero.
                Interlocked.CompareExchange(ref _trecTransmissionCount, 0, count);
            }
        }

        private void AboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            using (var dialog = new AboutBox())
            {
                dialog.ShowDialog(this);
            }
        }

        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Goes through the same confirmation and background shutdown as any other Close call.
            Close();
        }
    }
}
