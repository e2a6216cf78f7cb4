/*
 * Hosts the PEC tool parameters tab, which shows a group tree beside a parameter list, a toolbar
 * and two context menus, and exposes them to a mode object through IParametersView. Each device
 * gets its own mode, either OfflineMode or PecToolDeviceMode, held in a static cache that every
 * instance shares. When a mode is unbound its State is saved into a per-device repository, and it
 * is handed back when that mode is bound again. Active-device changes, device registration and
 * cleanup all run under _modeLock, and SetMode reposts itself onto the UI thread. Toolbar and menu
 * clicks are routed by key into the _buttons wrappers, and a timer periodically calls
 * RefreshParametersValuesAction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DRAVEVIO.CT.Common.WinForms.Parameters;
using DRAVEVIO.CT.Common.WinForms.Parameters.Events;
using DRAVEVIO.CT.Common.WinForms.Parameters.Filter;
using DRAVEVIO.CT.Common.WinForms.Parameters.Modes;
using DRAVEVIO.CT.Common.WinForms.Parameters.Properties;
using DRAVEVIO.CT.Common.WinForms.Parameters.UI;
using DRAVEVIO.CT.Devices.Services.ParametersService;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Modes;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Settings;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Snapshots;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Framework.Plugins.Editors;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Framework.Plugins.Parameters;
using RENLEZA.Framework.Plugins.Snapshots;
using RENLEZA.Framework.Plugins.Snapshots.SnapshotDescriptors;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Common.Resx;
using RENLEZA.Win.UI.TouchPanel;

using Evolve.Security.Users;

using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;

using IButton = RENLEZA.Win.UI.Common.Interfaces.IButton;
using IToggleButton = RENLEZA.Win.UI.Common.Interfaces.IToggleButton;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using RENLEZA.Core.Environment;
using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters
{
    public partial class ParametersUI : ModuleControlBase, IParametersTab, IParametersView
    {
        /// <summary>
        /// These keys must match the keys given to the toolbar tools in InitializeComponent,
        /// because ParameterToolsToolClick switches on them and ToolbarButton wrappers are created
        /// with them.
        /// </summary>
        private const string CreateCsvButtonKey = "Export";
        private const string RefreshButtonKey = "Refresh";
        private const string StoreSignalsOnFlashButtonKey = "StoreSignalsOnFlash";
        private const string CreateSnapshotButtonKey = "CreateSnapshot";
        private const string SnapshotInfoButtonKey = "SnapshotInfo";
        private const string SaveSnapshotButtonKey = "SaveSnapshot";
        private const string CompareSnapshotsButtonKey = "CompareSnapshots";
        private const string WriteSnapshotButtonKey = "WriteSnapshot";
        private const string ReadSnapshotButtonKey = "ReadSnapshot";
        private const string SwitchToSnapshotModeButtonKey = "SwitchToSnapshotMode";
        private const string SwitchToDeviceModeButtonKey = "SwitchToDeviceMode";
        private const string SelectSnapshotButtonKey = "SelectSnapshot";
        /// <summary>
        /// This key and the other underscored keys below are dictionary keys only: they name
        /// context-menu wrappers in _buttons and match no toolbar tool, unlike UndoEdit.
        /// </summary>
        private const string ToggleDataPointFilterButtonKey = "_Toggle Data Point Filter";
        private const string RemoveDataPointFromUserGroupButtonKey = "_Delete Data Point";
        private const string CreateNewUserGroupButtonKey = "_CreateNewGroup";
        private const string CreateNewSeparatorGroup = "_CreateSeparator";
        private const string DeleteUserGroupButtonKey = "_DeleteGroup";
        private const string EditUserGroupButtonKey = "_EditGroup";
        private const string EditButtonKey = "_Edit";
        private const string UndoButtonKey = "UndoEdit";
        private const string ShowInfoButtonKey = "_Show Info";

        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        /// <summary>
        /// The device whose mode is bound. It stays null until a device is active and is only
        /// assigned under _modeLock.
        /// </summary>
        private IDeviceManager _currentDevice;
        private readonly UserGroupHandler _userGroups;
        private readonly ICTEnvironment _ctEnvironment;
        private readonly IParametersAvailabilityProvider _availabilityProvider;
        private readonly IDataPointFormatter _dataPointFormatter;
        /// <summary>
        /// The bound mode, or null when there is none; it is replaced through SetMode and cleared
        /// by UnbindCurrentMode.
        /// </summary>
        private IParametersTabMode _mode;
        private readonly TaldazaBasedUserGroupsEditor _editor;
        private readonly ParamsTabSnapshotSelector _snapshotSelector;
        /// <summary>
        /// Holds mode State per device id. It comes from the static cache manager, so it survives
        /// recreation of this control; SetMode reads it and UnbindCurrentMode writes it.
        /// </summary>
        private readonly PerDeviceContainer<object> _statesRepository;
        /// <summary>
        /// The editor view is built on the first read of EditorView, with this control passed as
        /// its owner.
        /// </summary>
        private readonly Lazy<IParametersEditorView> _editorView;
        /// <summary>
        /// Guards _mode and _currentDevice across device events, cleanup and SetMode. The Monitor
        /// lock is re-entrant, so nested locking on one thread, as in
        /// DeviceRegistryDeviceRegistered calling SetCurrentDeviceForTheFirstTime, does not block.
        /// </summary>
        private readonly object _modeLock = new object();

        // ReSharper disable RestrictedMembersOfGeneratedClass
        public string Title
        {
            get { return Properties.Resources.Title; }
        }

        public IParametersView ParametersView
        {
            get { return this; }
        }

        public IGroupTree Tree { get { return deviceGroupTree; } }

        public event EventHandler GuiDisposing;

        public IDeviceRegistry DeviceRegistry
        {
            get { return _ctEnvironment.DeviceRegistry; }
        }

        public IUserManager UserManager
        {
            get { return _ctEnvironment.UserManager; }
        }

        public ISnapshotSelector SnapshotSelector
        {
            get { return _snapshotSelector; }
        }

        public int TimerInterval
        {
            // When called from a non-UI thread the setter posts the change with BeginInvoke and
            // returns, so the new value takes effect asynchronously; IsTimerEnabled follows the
            // same pattern.
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => parametersValuesUpdateTimer.Interval = value));
                    return;
                }
                parametersValuesUpdateTimer.Interval = value;
            }
        }

        public bool IsTimerEnabled
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => parametersValuesUpdateTimer.Enabled = value));
                    return;
                }
                parametersValuesUpdateTimer.Enabled = value;
            }
        }

        private ComboBoxTool ComboBoxTool
        {
            // Looks up the snapshot selector combo in the shared Tools collection by key; the
            // as-cast yields null if that tool is not a ComboBoxTool.
            get { return parameterTools.Tools[SelectSnapshotButtonKey] as ComboBoxTool; }
        }

        #region Buttons

        public IButton CreateSnapshotButton
        {
            // Each button property indexes _buttons directly, so reading one before AddButtons has
            // registered its key throws KeyNotFoundException.
            get { return _buttons[CreateSnapshotButtonKey]; }
        }

        public IButton SnapshotInfoButton
        {
            get { return _buttons[SnapshotInfoButtonKey]; }
        }

        public IButton SaveSnapshotOnDiskButton
        {
            get { return _buttons[SaveSnapshotButtonKey]; }
        }

        public IButton CompareSnapshotsButton
        {
            get { return _buttons[CompareSnapshotsButtonKey]; }
        }

        public IButton WriteSnapshotToDeviceButton
        {
            get { return _buttons[WriteSnapshotButtonKey]; }
        }

        public IButton ManageGroupsButton
        {
            get { return ButtonMock.Instance; }
        }

        public IButton ReadSnapshotButton
        {
            get { return _buttons[ReadSnapshotButtonKey]; }
        }

        public IButton SwitchToSnapshotModeButton
        {
            get { return _buttons[SwitchToSnapshotModeButtonKey]; }
        }

        public IButton SwitchToDeviceModeButton
        {
            get { return _buttons[SwitchToDeviceModeButtonKey]; }
        }

        public IToggleButton ToggleDataPointFilterButton
        {
            // The cast succeeds because AddButtons registers a ToggleToolbarButton, which
            // implements IToggleButton, under this key.
            get { return (IToggleButton)_buttons[ToggleDataPointFilterButtonKey]; }
        }
        #endregion

        public IParametersList ParametersList
        {
            get { return parametersList; }
        }

        /// <summary>
        /// Can only be set from outside. The timer tick invokes it, and ticks do nothing while it
        /// is null.
        /// </summary>
        public Action RefreshParametersValuesAction { private get; set; }

        public IRevertibleParametersEditor DataPointsEditor { get; set; }

        #region Context Menu Item Clicks
        public IButton EditButton
        {
            get { return _buttons[EditButtonKey]; }
        }

        public IButton RemoveDataPointFromUserGroupButton
        {
            get { return _buttons[RemoveDataPointFromUserGroupButtonKey]; }
        }

        public IButton UndoButton
        {
            get { return _buttons[UndoButtonKey]; }
        }

        public IButton ShowBookmarkButton
        {
            get { return ButtonMock.Instance; }
        }

        public IButton ShowInfoButton
        {
            get { return _buttons[ShowInfoButtonKey]; }
        }

        public IToggleButton TagFilterButton
        {
            get { return ButtonMock.Instance; }
        }

        public IButton AddToGroupMenuItem
        {
            get { return ButtonMock.Instance; }
        }
        #endregion

        #region Button clicks

        //Tree
        public IButton CreateNewUserGroupButton
        {
            get { return _buttons[CreateNewUserGroupButtonKey]; }
        }

        public IButton CreateNewSeparatorButton
        {
            get { return _buttons[CreateNewSeparatorGroup]; }
        }

        public IButton DeleteUserGroupButton
        {
            get { return _buttons[DeleteUserGroupButtonKey]; }
        }

        public IButton EditUserGroupButton
        {
            get { return _buttons[EditUserGroupButtonKey]; }
        }

        public IButton MyGroupsMenu
        {
            get { return ButtonMock.Instance; }
        }

        public IButton SaveParametersToFlashButton
        {
            get { return _buttons[StoreSignalsOnFlashButtonKey]; }
        }

        public IButton ExportToCsvButton
        {
            get {
                return _buttons[CreateCsvButtonKey];
            }
        }
        #endregion

        public IDeviceManager CurrentDevice
        {
            get
            {
                throw new NotSupportedException("Supported only in xCT");
            }
        }
        // ReSharper restore RestrictedMembersOfGeneratedClass

        private readonly Dictionary<string, SimpleButtonBase> _buttons = new Dictionary<string, SimpleButtonBase>();

        /// <summary>
        /// Updated whenever the bound mode raises ParameterValueUpdated and returned by
        /// GetLastUpdateTime; it starts at construction time.
        /// </summary>
        private DateTime _lastUpdateTime = DateTime.Now;
        /// <summary>
        /// Static, so the mode cache, the parameters cache and the state repository are shared by
        /// every ParametersUI instance in the process.
        /// </summary>
        private static readonly PecToolCacheManager CacheManager = new PecToolCacheManager();

        private ParametersUI()
        {
            // The public constructor chains here, so every designer control exists before any
            // field that depends on one is built.
            InitializeComponent();
        }

        public ParametersUI(AppEnvironmentSettingsProvider appEnvironmentSettings, UserGroupHandler userGroupHandler, ICTEnvironment ctEnvironment, IParametersAvailabilityProvider availabilityProvider, IDataPointFormatter dataPointFormatter)
            : this()
        {
            // All five dependencies are required; a null one throws before any event subscription
            // is made or any mode is created.
            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }
            if (userGroupHandler == null)
            {
                throw new ArgumentNullException("userGroupHandler");
            }
            if (ctEnvironment == null)
            {
                throw new ArgumentNullException("ctEnvironment");
            }
            if (availabilityProvider == null)
            {
                throw new ArgumentNullException("availabilityProvider");
            }
            if (dataPointFormatter == null)
            {
                throw new ArgumentNullException("dataPointFormatter");
            }
            _appEnvironmentSettings = appEnvironmentSettings;
            _ctEnvironment = ctEnvironment;
            _availabilityProvider = availabilityProvider;
            _dataPointFormatter = dataPointFormatter;
            _userGroups = userGroupHandler;
            // The first instance creates the shared state repository and later instances reuse it,
            // so mode State outlives any single control.
            if (CacheManager.StateRepository == null)
            {
                _statesRepository = CacheManager.StateRepository = new PerDeviceContainer<object>();
            }
            else
            {
                _statesRepository = CacheManager.StateRepository;
            }
            // This needs the combo tool created by InitializeComponent, whose drop-down and
            // close-up events the selector subscribes to.
            _snapshotSelector = new ParamsTabSnapshotSelector(ComboBoxTool);
            deviceGroupTree.List = parametersList;
            // Toolbar setup and button registration must run before the first mode is bound,
            // because SetMode passes this control to the mode's Init and every button property
            // reads from _buttons.
            InitToolbar();
            AddButtons();
            // The cast throws InvalidCastException if the entry under this key is another type; a
            // missing entry makes the next line throw NullReferenceException.
            var settings = (ParametersSettings)_ctEnvironment.Configuration["CT.Win.UI.TouchPanel.Modules.Parameters.Settings"];
            ItemGridUtil.SetSingleDoubleResolution(settings.DefaultDecimalPlaces);
            // Dispose removes these subscriptions; while they exist, the registry keeps this
            // control reachable through the handlers.
            DeviceRegistry.DeviceRemoved += DeviceRegistryDeviceRemoved;
            DeviceRegistry.DeviceRegistered += DeviceRegistryDeviceRegistered;

            _editor = new TaldazaBasedUserGroupsEditor(_ctEnvironment.Configuration, _userGroups);
            deviceGroupTree.Editor = _editor;

            // Binds a mode right away if a device is already active; otherwise
            // DeviceRegistryDeviceRegistered or AfterActiveDeviceChange binds one later.
            SetCurrentDeviceForTheFirstTime();

            _editorView = new Lazy<IParametersEditorView>(() => new ParametersEditorUi(this));
        }

        /// <summary>
        /// Hides every tool on the first toolbar and enables them all, except Refresh, which keeps
        /// its designer settings. The toolbar therefore starts with only Refresh showing, and the
        /// other tools appear only once something sets their Visible again.
        /// </summary>
        private void InitToolbar()
        {
            foreach (var tool in parameterTools.Toolbars[0].Tools)
            {
                if (tool.Key == RefreshButtonKey)
                    continue;
                var sharedProperty = tool.SharedProps;
                sharedProperty.Visible = false;
                sharedProperty.Enabled = true;
            }
        }
        
        /// <summary>
        /// Registers one wrapper per key: toolbar tools get a ToolbarButton over the tools manager,
        /// menu items get a ToolStripMenuItemButton, and the folder toggle gets a
        /// ToggleToolbarButton. Refresh has no entry, because ParameterToolsToolClick handles it
        /// directly.
        /// </summary>
        private void AddButtons()
        {
            _buttons[CreateSnapshotButtonKey]           = new ToolbarButton(parameterTools, CreateSnapshotButtonKey);
            _buttons[SnapshotInfoButtonKey]             = new ToolbarButton(parameterTools, SnapshotInfoButtonKey);
            _buttons[SaveSnapshotButtonKey]             = new ToolbarButton(parameterTools, SaveSnapshotButtonKey);
            _buttons[CompareSnapshotsButtonKey]         = new ToolbarButton(parameterTools, CompareSnapshotsButtonKey);
            _buttons[WriteSnapshotButtonKey]            = new ToolbarButton(parameterTools, WriteSnapshotButtonKey);
            _buttons[ReadSnapshotButtonKey]             = new ToolbarButton(parameterTools, ReadSnapshotButtonKey);
            _buttons[SwitchToSnapshotModeButtonKey]     = new ToolbarButton(parameterTools, SwitchToSnapshotModeButtonKey);
            _buttons[SwitchToDeviceModeButtonKey]       = new ToolbarButton(parameterTools, SwitchToDeviceModeButtonKey);
            _buttons[EditButtonKey]                     = new ToolStripMenuItemButton(editToolStripMenuItem);
            _buttons[RemoveDataPointFromUserGroupButtonKey] = new ToolStripMenuItemButton(deleteDataPointToolStripMenuItem);
            _buttons[CreateNewUserGroupButtonKey]       = new ToolStripMenuItemButton(addGroupToolStripMenuItem);
            _buttons[CreateNewSeparatorGroup]           = new ToolStripMenuItemButton(addSeparatorToolStripMenuItem);
            _buttons[DeleteUserGroupButtonKey]          = new ToolStripMenuItemButton(deleteGroupToolStripMenuItem);
            _buttons[EditUserGroupButtonKey]            = new ToolStripMenuItemButton(renameGroupToolStripMenuItem);
            _buttons[ToggleDataPointFilterButtonKey]    = new ToggleToolbarButton(hideFoldersToolStripMenuItem, "Show Folder", "Hide Folder");
            _buttons[UndoButtonKey]                     = new ToolbarButton(parameterTools, UndoButtonKey);
            _buttons[ShowInfoButtonKey]                 = new ToolStripMenuItemButton(showItemInfoToolStripMenuItem);
            _buttons[CreateCsvButtonKey]                = new ToolbarButton(parameterTools, CreateCsvButtonKey);
            _buttons[StoreSignalsOnFlashButtonKey]      = new ToolbarButton(parameterTools, StoreSignalsOnFlashButtonKey);
        }

        /// <summary>
        /// Saves the mode's State and detaches the mode under the lock before the base cleanup, so
        /// a SetMode running on another thread cannot bind a mode in between.
        /// </summary>
        protected override void CleanUp()
        {
            lock (_modeLock)
            {
                UnbindCurrentMode();
                base.CleanUp();
            }
        }

        /// <summary>
        /// Takes the environment's active device and, when there is none, leaves _mode null. The
        /// caller is either the constructor or a method that already holds _modeLock.
        /// </summary>
        private void SetCurrentDeviceForTheFirstTime() 
        {
            lock (_modeLock)
            {
                _currentDevice = _ctEnvironment.ActiveDevice;
                if (_currentDevice == null)
                {
                    return;
                }
                CreateAppropriateMode();
            }
        }

        /// <summary>
        /// Acts only while no device is current; once one is, further registrations are ignored
        /// here.
        /// </summary>
        void DeviceRegistryDeviceRegistered(object sender, DeviceManagerEventArgs e)
        {
            lock (_modeLock)
            {
                if (_currentDevice == null)
                {
                    SetCurrentDeviceForTheFirstTime();
                }
            }
        }

        /// <summary>
        /// Drops the removed device's cached mode and saved State, so if the device becomes active
        /// again AfterActiveDeviceChange finds no cached mode and builds a new one. This runs
        /// without _modeLock and leaves a currently bound mode in place.
        /// </summary>
        void DeviceRegistryDeviceRemoved(object sender, DeviceManagerEventArgs e)
        {
            CacheManager.RemoveModeForDevice(e.Manager.DeviceId);
            _statesRepository[e.Manager.DeviceId] = null;
        }

        /// <summary>
        /// Returns true when no mode is bound, or when a device is current and the bound mode
        /// belongs to another device. For example, if _mode.ModeId is "A" and the new device id is
        /// "B", a change is required; if both are "A", the existing mode is kept.
        /// </summary>
        private bool IsModeChangeRequired()
        {
            return _mode == null || (_currentDevice != null && _currentDevice.DeviceId != _mode.ModeId);
        }

        /// <summary>
        /// A null new device unbinds the current mode and binds nothing in its place. Otherwise the
        /// device's cached mode is rebound, with its saved State restored through SetMode. A new
        /// mode is built only for a device that has no cached mode in any instance, for example one
        /// removed since.
        /// </summary>
        protected override void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e) 
        {
            lock (_modeLock)
            {
                _currentDevice = e.NewDevice;
                if (_currentDevice == null)
                {
                    UnbindCurrentMode();
                    return;
                }
                if (!IsModeChangeRequired())
                {
                    return;
                }
                IParametersTabMode mode = CacheManager.GetModeForDevice(_currentDevice.DeviceId);
                if (mode == null)
                {
                    CreateAppropriateMode();
                    return;
                }
                SetMode(mode);
            }
        }

        /// <summary>
        /// InitControl passes null as the old device. If the constructor already bound a mode for
        /// the same device, IsModeChangeRequired returns false and nothing is rebuilt.
        /// </summary>
        protected override void InitControl()
        {
            base.InitControl();
            // The tab follows device changes from here on; take the device made active before it was first shown
            AfterActiveDeviceChange(this, new DeviceChangeEventArgs(null, _ctEnvironment.ActiveDevice));
        }

        /// <summary>
        /// Requires _currentDevice to be non-null. A device whose manager id equals the offline PEC
        /// id gets OfflineMode; any other device gets PecToolDeviceMode, which also takes the
        /// availability provider. Both use the shared static parameters cache.
        /// </summary>
        void CreateAppropriateMode()
        {
            if (_currentDevice.DeviceManagerId == "AC800-PEC-OFFLINE")
            {
                SetMode(new OfflineMode(_userGroups, CacheManager.ParametersCache, _currentDevice, _dataPointFormatter));
            }
            else
            {
                SetMode(new PecToolDeviceMode(_userGroups, CacheManager.ParametersCache, _currentDevice, _availabilityProvider, _dataPointFormatter));
            }
        }

        public void UpdateUserGroup(IDataPointGroup rootUserGroup)
        {
            //For interface
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it reposts itself with BeginInvoke and
        /// returns at once, so a caller that holds _modeLock does not wait on the UI thread.
        /// </summary>
        public void SetMode(IParametersTabMode mode)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<IParametersTabMode>(SetMode), mode);
                return;
            }
            // The null check runs only on the UI thread, so a null passed from another thread
            // throws there rather than in the caller.
            if (mode == null)
            {
                throw new ArgumentNullException("mode");
            }
            lock (_modeLock)
            {
                // The old mode must save its State and detach before the new one is bound, and the
                // new mode's State is restored before Init runs.
                UnbindCurrentMode();
                _mode = mode;
                _mode.ParameterValueUpdated += ModeParameterValueUpdated;
                _mode.State = _statesRepository[_mode.ModeId];
                // The cache entry is keyed by the current device id, not by the mode's ModeId, so
                // _currentDevice must be set before this call.
                CacheManager.SetModeForDevice(_currentDevice.DeviceId, mode);
                // The tree is emptied before Init, so the new mode starts from an empty tree, and
                // RefreshUi then draws its content.
                ClearListAndTree();
                _mode.Init(this);
                _mode.RefreshUi();
            }
        }

        private void ClearListAndTree()
        {
            deviceGroupTree.Clear();
        }

        /// <summary>
        /// Saves the mode's State under its ModeId before detaching, so rebinding the same mode
        /// later restores that State. A second call does nothing because _mode is then null.
        /// </summary>
        private void UnbindCurrentMode()
        {
            if (_mode == null)
            {
                return;
            }
            _statesRepository[_mode.ModeId] = _mode.State;
            _mode.ParameterValueUpdated -= ModeParameterValueUpdated;
            _mode.CleanUp();
            _mode = null;
        }

        private void ModeParameterValueUpdated(object sender, EventArgs e)
        {
            _lastUpdateTime = DateTime.Now;
        }

        public event EventHandler ModeSwitchRequested;

        public void ShowSnapshotInfoDialog(IDeviceInformation info, string fileName)
        {
            using (var dialog = new SnapshotInfoDialog(fileName))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs the action as the dialog's worker-thread handler with cancellation turned off, then
        /// detaches the handler before the dialog is disposed.
        /// </summary>
        public void ShowProgressDialog(Action timeConsumingAction)
        {
            DoWorkEventHandler work = delegate { timeConsumingAction(); };
            using (CTProgressDialog progressDlg = new CTProgressDialog())
            {
                progressDlg.EnableCancellation = false;
                progressDlg.ProgressMessage = Properties.Strings.ImportWaitMessage;
                progressDlg.AutoIncrementInterval = 200;
                progressDlg.SetDialogImage(DialogImage.Process);
                List<object> arguments = new List<object>(2);

                progressDlg.WorkerThreadStarted += work;
                progressDlg.RunWorkerThread(arguments);
                progressDlg.WorkerThreadStarted -= work;
            }
        }

        public IUserGroupsEditor GetUserGroupsEditor()
        {
            return _editor;
        }

        public void SaveUserGroups()
        {
            _ctEnvironment.Configuration.Save(_userGroups);
        }

        public DialogResult ShowGroupsEditor(IDataPointGroup parentGroup)
        {
            throw new NotImplementedException("N/A");
        }

        public event EventHandler<AuthenticationEventArgs> AuthenticationChanged;
        public void ShowDataPointInformationDialog(IDataPointDescriptor descriptor, IParametersService parametersService, IDataPointFormatter dataPointFormatter)
        {
            using (DataPointInformationDialog dialog = new DataPointInformationDialog(descriptor, parametersService.DataProvider, dataPointFormatter))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Only an explicit Yes confirms the undo; No and Cancel both count as refusal.
        /// </summary>
        public bool IsUndoConfirmed(IDataPointDescriptor descriptor, object currentValue, object cachedValue)
        {
            return Dialogs.ShowYesNoCancel(this, GetConfirmUndoMessage(descriptor, currentValue, cachedValue),
                                                                MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public IParametersEditorView EditorView { get { return _editorView.Value; } }

        /// <summary>
        /// Both values are formatted through the descriptor in the invariant locale, and the unit
        /// is put in brackets: unit "V" gives "[V]", while an empty unit gives an empty string. All
        /// three fill the placeholders of the undo warning resource.
        /// </summary>
        private static string GetConfirmUndoMessage(IDataPointDescriptor descriptor, object curentValue, object cachedValue)
        {
            var current = FormatValue(descriptor, curentValue);
            var cached = FormatValue(descriptor, cachedValue);
            IFormatProvider formatProvider = LocalizationUtil.GetFormatProvider(TargetLocale.Invariant);
            string unit = String.IsNullOrEmpty(descriptor.Unit) ? String.Empty : String.Format(formatProvider, "[{0}]", descriptor.Unit);
            return String.Format(formatProvider, CommonResources.WarnAboutUndoOperation, current, cached, unit);
        }

        private static string FormatValue(IDataPointDescriptor descriptor, object value)
        {
            // Wraps the raw value in a value item stamped with the current UTC time, which is the
            // form FormatValue takes.
            return descriptor.FormatValue(new DataPointValueItem(value, DateTime.UtcNow), TargetLocale.Invariant);
        }

        public void ShowPopup(string key)
        {
            throw new NotImplementedException("N/A");
        }

        public bool IsActiveFiltersSelectionChanged(ICollection<FilterTag> tagSelections)
        {
            throw new NotImplementedException("N/A");
        }

        public void ShowMyGroupsMenu()
        {
            throw new NotImplementedException("N/A");
        }

        public event EventHandler<DeviceManagerEventArgs> DeviceChanged;

        /// <summary>
        /// Works on the device manager of the bound mode, so _mode must not be null. A null filter
        /// passes null FilterTags to the dialog; otherwise the filter's tags are passed.
        /// </summary>
        public void ShowCreateSnapshotDialog(TagFilter<IDataPointItem> filter)
        {
            var manager = GetCurrentManager();
            var deviceInformation = manager.GetDeviceInformation();
            var root = manager.DataProvider.GetVirtualRootGroup();
            var serviceProvider = manager.ServiceProvider;
            var parameterService = serviceProvider.GetDeviceService<IParametersService>();
            using (var dialog = new SnapshotWriterDialog(manager,
                _appEnvironmentSettings,
                WriterDescriptorsFactory.CreateSnapshotWriterDescriptors(deviceInformation, root, parameterService.DataProvider.DataStore)) { FilterTags = filter == null ? null : filter.Tags })
            {
                dialog.ShowDialog(this);
            }
        }

        public void SetDeviceName(string name)
        {
            ComboBoxTool.SharedProps.Visible = false;
        }

        /// <summary>
        /// Shows the combo and puts the snapshot name in its text; SetDeviceName is the counterpart
        /// that hides it again.
        /// </summary>
        public void SetSnapshotName(string name)
        {
            ComboBoxTool.SharedProps.Visible = true;
            ComboBoxTool.Text = name;
        }

        public DialogResult ShowCompareSnapshotsDialog(IDeviceManager targetDevice, SnapshotDataProvider primary, SnapshotDataProvider secondary)
        {
            using (var dialog = new SnapshotCompareDialog(primary, secondary, targetDevice, _appEnvironmentSettings))
            {
               return dialog.ShowDialog(this);
            }
        }

        public DialogResult ShowSnapshotImportDialog(SnapshotDataProvider snapshotProvider, IDeviceManager target)
        {
            using (var dialog = new SnapshotImportDialog(snapshotProvider, target, _appEnvironmentSettings))
            {
                return dialog.ShowDialog(this);
            }
        }

        public DialogResult ShowSnapshotImportDialog(SnapshotDataProvider snapshotProvider, IDeviceManager target, IParametersAvailabilityProvider AvailabilityProvider)
        {
            return ShowSnapshotImportDialog(snapshotProvider, target);
        }
        

        /// <summary>
        /// Returns the chosen file name, or null when the dialog ends with anything other than OK.
        /// </summary>
        public string ShowSaveSnapshotDialog(string fullPath)
        {
            using (var dialog = new SnapshotSaveAsFileDialog(fullPath))
            {
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        public string LoadSnapshotFromFile()
        {
            return LoadSnapshotFromFile(GetSnapshotsFolderPath(), Properties.Strings.SnapShotFileFilter);
        }

        /// <summary>
        /// Appends the default snapshots subfolder to the export folder and turns the result into
        /// an absolute path, which becomes the open dialog's starting folder.
        /// </summary>
        private string GetSnapshotsFolderPath()
        {
            string exportFolder = _appEnvironmentSettings.GetExportFolder();
            exportFolder = System.IO.Path.Combine(exportFolder, Properties.Strings.SnapshotsDefaultFolder);
            return FileUtil.GetAbsolutePath(exportFolder);
        }

        /// <summary>
        /// Returns null when the user cancels; the dialog is shown without an owner window.
        /// </summary>
        private static string LoadSnapshotFromFile(string initialDirectory, string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                dialog.InitialDirectory = initialDirectory;
                return dialog.ShowDialog() != DialogResult.OK ? null : dialog.FileName;
            }
        }

        /// <summary>
        /// The mode-switch buttons, Refresh and Export are handled here directly, and the Spacer
        /// label is ignored. Any other key must have a wrapper in _buttons, whose click event is
        /// then raised. A tool with neither a case here nor an AddButtons entry makes a click throw
        /// NotSupportedException.
        /// </summary>
        private void ParameterToolsToolClick(object sender, ToolClickEventArgs e)
        {
            string toolKey = e.Tool.Key;

            switch (toolKey)
            {
                case SwitchToSnapshotModeButtonKey:
                case SwitchToDeviceModeButtonKey:
                    OnModeSwitchRequested();
                    return;
                case RefreshButtonKey:
                    // Refresh does nothing while no mode is bound.
                    if (_mode != null)
                    {
                        _mode.RefreshUi();
                    }
                    return;
                case CreateCsvButtonKey:
                    ShowSaveToCsvDialog();
                    return;
            }
            if (toolKey == @"Spacer")
            {
                return;
            }
            if (!_buttons.ContainsKey(toolKey))
            {
                throw new NotSupportedException(string.Format("Specified key: \"{0}\" not supported", toolKey));
            }
            _buttons[toolKey].RaiseClickEvent();
        }

        private void ShowSaveToCsvDialog()
        {
            using (var dialog = new SnapshotWriterDialog(GetCurrentManager(),
                _appEnvironmentSettings,
                WriterDescriptorsFactory.CreateCsvWriterDescriptor()))
            {
                dialog.ShowDialog(this);
            }
        }

        private IDeviceManager GetCurrentManager()
        {
            // Looks the manager up by the bound mode's ModeId, which is a device id; throws
            // NullReferenceException if no mode is bound.
            return _ctEnvironment.DeviceRegistry.GetDeviceManager(_mode.ModeId);
        }

        private void OnModeSwitchRequested()
        {
            var handler = ModeSwitchRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        void DeviceGroupTreeContextMenuRequested(object sender, EventArgs e)
        {
            // The tree must raise this event with MouseEventArgs, otherwise the cast throws; the
            // menu opens at the click location relative to the tree.
            contextMenuStripGroup.Show(deviceGroupTree, ((MouseEventArgs) e).Location);
        }

        public override DateTime GetLastUpdateTime()
        {
            return _lastUpdateTime;
        }

        private void OnGuiDisposing()
        {
            EventHandler handler = GuiDisposing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected override void OnParentFormClosing(object sender, CancelEventArgs e)
        {
            //nothing to do here - stubbed
        }

        /// <summary>
        /// Fires every Interval milliseconds while enabled: 2000 unless TimerInterval changes it.
        /// </summary>
        void ParametersValuesUpdateTimerTick(object sender, EventArgs e)
        {
            if(RefreshParametersValuesAction == null)
                return;
            RefreshParametersValuesAction();
        }

        /// <summary>
        /// Raises GuiDisposing first, while the control is still intact, then detaches from the
        /// device registry and unbinds the mode before the components and the base are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            OnGuiDisposing();
            DeviceRegistry.DeviceRemoved -= DeviceRegistryDeviceRemoved;
            DeviceRegistry.DeviceRegistered -= DeviceRegistryDeviceRegistered;
            CleanUp();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void IParametersTab.ShowInformation(string message)
        {
            base.ShowInformation(message);
        }

        void IParametersTab.ShowWarning(string message)
        {
            base.ShowWarning(message);
        }

        /// <summary>
        /// Adapts a context-menu item to the button interface. Enabled and Visible run on the
        /// owning tool strip's thread, and the item's Click raises this wrapper's click event.
        /// </summary>
        private class ToolStripMenuItemButton : SimpleButtonBase
        {
            private readonly ToolStripMenuItem _item;

            public override bool Enabled
            {
                get { return this.InvokeIfRequired(() => _item.Enabled); }
                set { InvokeIfRequired(() => _item.Enabled = value); }
            }

            public override bool Visible
            {
                get { return this.InvokeIfRequired(() => _item.Visible); }
                set { InvokeIfRequired(() => _item.Visible = value); }
            }

            public string Text
            {
                // The getter reads the item directly without marshalling; only the setter goes
                // through InvokeIfRequired.
                get { return _item.Text; }
                set { InvokeIfRequired(() => _item.Text = value); }
            }

            public ToolStripMenuItemButton(ToolStripMenuItem item)
            {
                if (item == null)
                {
                    throw new ArgumentNullException("item");
                }
                _item = item;
                _item.Click += (sender, e) => RaiseClickEvent();
            }

            /// <summary>
            /// Uses synchronous Invoke on the owning tool strip when called off its thread, so the
            /// caller waits. An item that has no owner yet runs the action on the calling thread.
            /// </summary>
            private void InvokeIfRequired(Action action)
            {
                ToolStrip owner = _item.Owner;
                if (owner != null && owner.InvokeRequired)
                {
                    owner.Invoke(action);
                    return;
                }
                action();
            }

            private T InvokeIfRequired<T>(Func<T> resultAction)
            {
                ToolStrip owner = _item.Owner;
                if (owner != null && owner.InvokeRequired)
                {
                    return (T)owner.Invoke(resultAction);
                }
                return resultAction();
            }
        }

        /// <summary>
        /// Adds a checked state that only changes the menu text: true shows the checked text and
        /// false the unchecked text. The constructor does not set Text, so the designer text stays
        /// until Checked is first assigned; with the strings from AddButtons, setting Checked to
        /// true shows "Show Folder".
        /// </summary>
        private class ToggleToolbarButton : ToolStripMenuItemButton, IToggleButton
        {
            private readonly string _checkedText;
            private readonly string _uncheckedText;
            private bool _checked;

            public bool Checked
            {
                get
                {
                    return _checked;
                }
                set
                {
                    _checked = value;
                    Text = _checked ? _checkedText : _uncheckedText;
                }
            }

            public ToggleToolbarButton(ToolStripMenuItem item, string checkedText, string uncheckedText)
                : base(item)
            {
                _checkedText = checkedText;
                _uncheckedText = uncheckedText;
            }
        }

        /// <summary>
        /// Binds the snapshot combo tool to ISnapshotSelector. Opening the drop-down raises
        /// BeforeSnapshotsListShown, so a listener can refill it through UpdateList, and closing it
        /// with a selection raises SnapshotSelected with the chosen provider.
        /// </summary>
        private class ParamsTabSnapshotSelector : ISnapshotSelector
        {
            private readonly ComboBoxTool _comboBox;
            public event EventHandler BeforeSnapshotsListShown;

            public ParamsTabSnapshotSelector(ComboBoxTool comboBox)
            {
                if (comboBox == null)
                {
                    throw new ArgumentNullException("comboBox");
                }
                _comboBox = comboBox;
                _comboBox.BeforeToolDropdown += (sender, e) => OnBeforeSnapshotsListShown();
                _comboBox.AfterToolCloseup += (sender, e) =>
                {
                    // Each item's DataValue is the SnapshotDataProvider stored by UpdateList;
                    // closing with no selection raises nothing.
                    ValueListItem selected = (ValueListItem)_comboBox.SelectedItem;
                    if (selected == null)
                    {
                        return;
                    }
                    OnSnapshotSelected((SnapshotDataProvider)selected.DataValue);
                };
            }

            private void OnBeforeSnapshotsListShown()
            {
                var handler = BeforeSnapshotsListShown;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }

            /// <summary>
            /// Replaces all items with one per snapshot, showing the reader's file name and keeping
            /// the provider as the item's value.
            /// </summary>
            public void UpdateList(ICollection<SnapshotDataProvider> snapshots, SnapshotDataProvider currentSnapshot)
            {
                _comboBox.ValueList.ValueListItems.Clear();
                foreach (SnapshotDataProvider snapshot in snapshots)
                {
                    _comboBox.ValueList.ValueListItems.Add(new ValueListItem(snapshot, snapshot.Reader.FileName));
                }
            }

            public event EventHandler<SnapshotSelectedEventArgs> SnapshotSelected;
            private void OnSnapshotSelected(SnapshotDataProvider selectedSnapshot)
            {
                var handler = SnapshotSelected;
                if (handler != null)
                {
                    handler(this, new SnapshotSelectedEventArgs(selectedSnapshot));
                }
            }
        }
    }
}
