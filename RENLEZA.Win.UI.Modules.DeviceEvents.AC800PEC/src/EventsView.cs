/*
 * Hosts the controller's event log screen: an event grid, a pending-event list and two toolbars,
 * one with commands and one with the controller clock. All real work is delegated to a
 * ModuleHandler that is created once in InitControl and kept in _moduleHandler. Toolbar clicks,
 * device changes, visibility changes, authentication changes and the one-second timer all route
 * into that handler. A date filter or read-only mode can be set before initialization; the filter
 * is stored and applied once the handler exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC.Properties;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using Evolve.Security.Users;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    /// <summary>
    /// Shows a controller's event log, its pending events and its clock in one WinForms control,
    /// and hands every action to a ModuleHandler. The constructor only builds controls; the handler
    /// exists only after the base class calls InitControl. Until then, property setters and
    /// FilterByDate only record state, and some event handlers check the handler for null.
    /// ReadOnlyMode hides tools, while the three Enabled setters read the same flag to keep tools
    /// disabled. Each timer tick asks the handler for the controller time, and DisplayPecTime
    /// writes a time into the clock box.
    /// </summary>
    public class EventsView : CTUserControl
    {
        /// <summary>
        /// Null until InitControl runs; AfterActiveDeviceChange and OnVisibleChanged check for null
        /// because they can fire before that.
        /// </summary>
        private ModuleHandler _moduleHandler;
        /// <summary>
        /// Makes InitControl run its body only once, even if the base class calls it again.
        /// </summary>
        private bool _deviceEventsInitialized;
        
        /// <summary>
        /// Also read by the Enabled setters below, so a true value here forces those tools to stay
        /// disabled whatever the caller passes.
        /// </summary>
        private bool _mReadOnlyMode;

        /// <summary>
        /// A date filter requested before the handler existed; null means none was requested, and
        /// InitControl applies it after creating the handler.
        /// </summary>
        private DateTime? _mStamp;
        /// <summary>
        /// The event count that goes with _mStamp in FilterByDate; it matters only while _mStamp is
        /// non-null and stays 0 until FilterByDate is called.
        /// </summary>
        private int _mEventsNumber;

        // Tool keys
        private const string LoadEventDataKey = "LoadEventData";
        /// <summary>
        /// These keys must match the tool keys created in InitializeComponent, because ToolClick
        /// switches on them and throws for any key it does not list.
        /// </summary>
        internal const string SaveEventDataKey = "SaveEventData";
        internal const string ExportEventDataKey = "ExportEventData";
        /// <summary>
        /// Private, yet the FreezeKeyEnabled setter and the ToolClick switch both look tools up by
        /// this key.
        /// </summary>
        private const string FreezeKey = "Freeze";
        internal const string ResolveEventLogKey = "ResolveEventLog";
        private const string ClearEventLogKey = "ClearEventLog";
        internal const string FilterEventlogKey = "FilterEventlog";
        /// <summary>
        /// This key lives in ultraToolbarsManagerPecTime, not in the command toolbar manager.
        /// </summary>
        private const string PecTimeKey = "PECTime";

        /// <summary>
        /// Owns both toolbar managers, the context menu and the timer, which are all created with
        /// it; Dispose releases them by disposing this container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Panel1 holds the pending-event list and Panel2 holds the event log; ReadOnlyMode
        /// collapses Panel1 so the log takes the whole area.
        /// </summary>
        private SplitContainer splitContainer1;
        private Panel panel1;
        private PecToolPendingEventList pendingEventList;
        /// <summary>
        /// Passed to the ModuleHandler constructor, so the handler renders into this grid;
        /// double-clicking it opens the details dialog.
        /// </summary>
        private PecToolDeviceEventLog eventLog;
        private Panel AEModule_Fill_Panel;
        /// <summary>
        /// Attached to eventLog; its Opening handler decides whether Info is enabled.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem infoToolStripMenuItem;
        /// <summary>
        /// The command toolbar, also exposed as ToolbarManager; ToolClick is wired only on this
        /// manager.
        /// </summary>
        private UltraToolbarsManager ultraToolbarsManager1;
        /// <summary>
        /// Reachable from the rest of the assembly; InitializeComponent sets its Tick interval to
        /// 1000 ms.
        /// </summary>
        internal Timer pecTimeUpdateTimer;
        /// <summary>
        /// Panel1 hosts the command toolbar and Panel2 the clock toolbar; FixedPanel.Panel1 keeps
        /// Panel1's size when the control is resized.
        /// </summary>
        private SplitContainer splitContainer2;
        private UltraPanel Panel1_Fill_Panel;
        private UltraPanel Panel2_Fill_Panel;
        /// <summary>
        /// Its tool collection also holds tools with the command keys, but only PECTime sits on its
        /// toolbar, and none of its clicks are handled.
        /// </summary>
        private UltraToolbarsManager ultraToolbarsManagerPecTime;
        private UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_1_Left;
        private UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_1_Right;
        private UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_1_Bottom;
        private UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_1_Top;
        private UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Bottom;
        private UltraToolbarsDockArea _Panel2_Toolbars_Dock_Area_Top;

        /// <summary>
        /// Write-only; in read-only mode the tool is disabled even when true is passed, e.g. true
        /// with read-only on gives Enabled = false.
        /// </summary>
        public bool ClearEventLogKeyEnabled
        {
            set { ToolbarManager.Tools[ClearEventLogKey].SharedProps.Enabled = _mReadOnlyMode ? false : value; }
        }

        /// <summary>
        /// Applies the same read-only override as ClearEventLogKeyEnabled. Only Enabled changes, so
        /// the button's Checked state and the grid's Freezed flag stay as they are.
        /// </summary>
        public bool FreezeKeyEnabled
        {
            set { ToolbarManager.Tools[FreezeKey].SharedProps.Enabled = _mReadOnlyMode ? false : value; }
        }

        public bool LoadEventDataKeyEnabled
        {
            set { ToolbarManager.Tools[LoadEventDataKey].SharedProps.Enabled = _mReadOnlyMode ? false : value; }
        }


        /// <summary>
        /// Works before InitControl because it only touches designer-created tools. Setting it back
        /// to false restores visibility only: tools disabled earlier through the Enabled setters
        /// stay disabled until those setters are called again.
        /// </summary>
        [Browsable(true)]
        public bool ReadOnlyMode
        {
            get { return _mReadOnlyMode; }
            // Only visibility changes: Save, Export and Filter stay visible, and collapsing Panel1
            // hides the pending-event list. The flag is stored last, so the Enabled setters see
            // the new mode only after this setter returns.
            set
            {
                ultraToolbarsManager1.Tools[LoadEventDataKey].SharedProps.Visible = !value;
                ultraToolbarsManager1.Tools[FreezeKey].SharedProps.Visible = !value;
                ultraToolbarsManager1.Tools[ResolveEventLogKey].SharedProps.Visible = !value;
                ultraToolbarsManager1.Tools[ClearEventLogKey].SharedProps.Visible = !value;
                // The clock belongs to the other toolbar manager, so it is hidden through its own
                // tool rather than through ultraToolbarsManager1.
                PecTimeTextBox.SharedProps.Visible = !value;
                // True hides the pending-event list; false shows it again.
                splitContainer1.Panel1Collapsed = value;
                _mReadOnlyMode = value;
            }
        }


        public string Title
        {
            // Read from the resources on each get; no copy is kept in the control.
            get { return Resources.Title; }
        }

        internal PecToolPendingEventList PendingEventList
        {
            get { return pendingEventList; }
        }

        /// <summary>
        /// Define the ToolBar
        /// </summary>
        internal UltraToolbarsManager ToolbarManager
        {
            get { return ultraToolbarsManager1; }
        }


        /// <summary>
        /// The cast relies on the PECTime tool being created as a TextBoxTool in
        /// InitializeComponent.
        /// </summary>
        internal TextBoxTool PecTimeTextBox
        {
            // Looks the tool up by key on every access, so each call returns whatever tool is
            // stored under PECTime at that moment.
            get { return (TextBoxTool)ultraToolbarsManagerPecTime.Tools[EventsView.PecTimeKey]; }
        }

        #region Init

        public EventsView()
        {
            // Only builds the controls; no handler exists yet, so nothing is read from the device
            // here.
            InitializeComponent();
        }

        /// <summary>
        /// Besides the designer components, the module handler is cleaned up, but only when
        /// disposing from code rather than from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only on an explicit Dispose; a finalizer call skips straight to
            // the base.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (_moduleHandler != null)
                {
                    _moduleHandler.CleanUp();
                }
            }
            // The base is disposed last, after the handler has had its CleanUp call.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The filter button and LogFiltered are both reset to false before the first render, so
        /// the toolbar state and the handler agree. Command availability is checked only after the
        /// log is rendered.
        /// </summary>
        protected override void InitControl()
        {
            // A repeated call returns before base.InitControl, so the base initialization also
            // runs only once.
            if (_deviceEventsInitialized) return;
            base.InitControl();

            _moduleHandler = new ModuleHandler(this, AppEnvironment, eventLog, AppEnvironment.Resolve<AppEnvironmentSettingsProvider>());
            // Binds the event service to the device that is active now, before any filter or
            // render uses it.
            _moduleHandler.SaveEventService(AppEnvironment.ActiveDevice);
            // Applies a date filter that FilterByDate stored earlier; the cast is safe because of
            // the null check.
            if (_mStamp != null)
            {
                _moduleHandler.FilterByDate((DateTime)_mStamp, _mEventsNumber);
            }

            StateButtonTool sbt = (StateButtonTool)ToolbarManager.Tools[FilterEventlogKey];
            sbt.Checked = false;
            _moduleHandler.LogFiltered = false;
            _moduleHandler.RenderEventLog();            

            // Runs after the render so it sees the freshly built log.
            _moduleHandler.ValidateCommandAvailability();

            // Set only at the end: if any earlier step throws, the flag stays false and a later
            // call builds a new handler.
            _deviceEventsInitialized = true;

        }

        /// <summary>
        /// Re-evaluates which commands are available after the user's login state changes.
        /// </summary>
        protected override void OnAuthenticationStatusChanged(object sender, AuthenticationEventArgs e)
        {
            // The base runs first; before InitControl there is no handler, and the change is
            // ignored here.
            base.OnAuthenticationStatusChanged(sender, e);
            if (_moduleHandler != null)
            {
                _moduleHandler.ValidateCommandAvailability();
            }
        }

        #endregion Init


        /// <summary>
        /// The dialog receives the whole grid handler, not a single event; with no items loaded the
        /// click does nothing.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Items being null means nothing is loaded; an empty but non-null collection still
            // opens the dialog.
            IBoundGridHandler<IDeviceEvent> handler = _moduleHandler.EventLog.GridHandler;
            if (handler.Items == null)
            {
                return;
            }

            // Modal with this control as owner; using disposes the dialog once ShowDialog returns.
            using (var eventDetailsDialog = new PecToolEventDetailsDialog(handler))
            {
                eventDetailsDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Ignored before initialization or when no new device is given. The log is read only while
        /// visible; a hidden view reads it later in OnVisibleChanged. The time service is switched
        /// in either case.
        /// </summary>
        protected override void AfterActiveDeviceChange(object sender, DeviceChangeEventArgs e)
        {
            // A null NewDevice leaves the handler bound to the previous device.
            if (_moduleHandler == null || e.NewDevice == null) return;

            // Switched first so that the read below already uses the new device.
            _moduleHandler.SaveEventService(e.NewDevice);

            if (Visible)
            {
                _moduleHandler.ReadEventLog();
                _moduleHandler.ValidateCommandAvailability();
            }
            // Receives the whole event args, not just the new device.
            _moduleHandler.ChangeTimeService(e);
        }

        /// <summary>
        /// Runs on both show and hide, so the log is read in each case once the handler exists.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // The base runs first, so VisibleChanged subscribers are notified before the log is
            // read.
            base.OnVisibleChanged(e);
            if (_moduleHandler != null)
            {
                _moduleHandler.ReadEventLog();
                _moduleHandler.ValidateCommandAvailability();
            }
        }

        /// <summary>
        /// User clicks on the Toolbar 
        /// </summary>        
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // For the state buttons Freeze and FilterEventlog, the handler is given the button's
            // current Checked value.
            switch (e.Tool.Key)
            {
                // After loading, both the event log and the pending list are re-rendered so they
                // show the loaded data.
                case LoadEventDataKey:
                    // Load, then redraw both views; the pending list is redrawn only in this
                    // branch.
                    _moduleHandler.LoadEvents();
                    _moduleHandler.RenderEventLog();
                    _moduleHandler.RenderPendingEvents();
                    break;

                case SaveEventDataKey:
                    _moduleHandler.SaveEvents();
                    break;
                case ExportEventDataKey:
                    // The settings provider is resolved again on each click rather than reused
                    // from InitControl.
                    _moduleHandler.ExportToCsv(AppEnvironment.Resolve<AppEnvironmentSettingsProvider>());
                    break;

                case FreezeKey:
                    // Freezed is set on the grid through the handler's EventLog, and nothing is
                    // re-rendered.
                    StateButtonTool sbt = (StateButtonTool)ToolbarManager.Tools[FreezeKey];
                    _moduleHandler.EventLog.Freezed = sbt.Checked;
                    break;

                case ResolveEventLogKey:
                    _moduleHandler.ResolvePendingEvents();
                    break;

                case ClearEventLogKey:
                    _moduleHandler.ClearEvents();
                    break;

                case FilterEventlogKey:
                    // Cast from the command manager; this relies on FilterEventlog being a
                    // StateButtonTool there, as InitControl also assumes.
                    StateButtonTool sbtFilter = (StateButtonTool)ToolbarManager.Tools[FilterEventlogKey];
                    _moduleHandler.LogFiltered = sbtFilter.Checked;
                    // Rendered again so the grid reflects the changed LogFiltered flag.
                    _moduleHandler.RenderEventLog();
                    break;

                // The clock key is accepted and ignored so it never reaches the default branch.
                case PecTimeKey:
                    break;

                // A new tool added to this toolbar needs its own case here, or clicking it throws.
                default:
                    // ArgumentException carries the same message whatever the unknown key is.
                    throw new ArgumentException("Invalid Argument");
            }
        }

        /// <summary>
        /// Same behaviour as the Info context-menu item.
        /// </summary>
        private void eventLog_EventLogDoubleClicked(object sender, EventArgs e)
        {
            // Same null check and dialog as infoToolStripMenuItem_Click; a change to one probably
            // needs the other.
            IBoundGridHandler<IDeviceEvent> handler = _moduleHandler.EventLog.GridHandler;
            if (handler.Items == null)
            {
                return;
            }

            using (var eventDetailsDialog = new PecToolEventDetailsDialog(handler))
            {
                eventDetailsDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Disables Info when the grid has no items, matching the null check in its click handler.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            IBoundGridHandler<IDeviceEvent> handler = _moduleHandler.EventLog.GridHandler;
            // A null Items disables Info; any non-null collection, even an empty one, enables it.
            infoToolStripMenuItem.Enabled = !(handler.Items == null);
        }

        /// <summary>
        /// Retruns the time when Module Handler was updated or refreshed
        /// </summary>
        public DateTime GetLastUpdateTime()
        {
            // Reads the handler directly, so call it only after InitControl has run.
            return _moduleHandler.LastUpdateTime;
        }

        /// <summary>
        /// Skipped while hidden or in the designer, so no controller time requests are made then.
        /// </summary>
        private void pecTimeUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Both checks run on every tick (1000 ms), so hiding the view stops the requests
            // without stopping the timer.
            if (!Visible || DesignMode) return;
            // Its return value is not awaited or inspected here, so the tick returns at once.
            _moduleHandler.GetPecTimeAsync();
        }

        /// <summary>
        /// A zero-tick value (default(DateTime)) shows an empty box; any other value uses
        /// DateTime's default string format.
        /// </summary>
        public void DisplayPecTime(DateTime dt)
        {
            // ToString() uses the current culture's default format; for example, new
            // DateTime(2020, 1, 2, 3, 4, 5) shows as 2/1/2020 3:04:05 AM under en-GB settings.
            PecTimeTextBox.Text = dt.Ticks == 0 ? string.Empty : dt.ToString();
        }

        /// <summary>
        /// Safe to call before initialization: FilterByDate(stamp, 50) before InitControl only
        /// stores both values, and InitControl applies them once the handler exists.
        /// </summary>
        public void FilterByDate(DateTime stamp, int eventsNumber)
        {
            // The values are stored even after initialization, so a later InitControl would still
            // see the last request.
            _mStamp = stamp;
            _mEventsNumber = eventsNumber;
            if (_moduleHandler != null)
            {
                // Applied at once, without RenderEventLog, unlike the filter toolbar branch.
                _moduleHandler.FilterByDate((DateTime)_mStamp, _mEventsNumber);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds two toolbar managers: ultraToolbarsManagerPecTime docks within
        /// splitContainer2.Panel2 and holds the clock text box, while ultraToolbarsManager1 docks
        /// within Panel1 and holds the command buttons. Only ultraToolbarsManager1's ToolClick is
        /// wired. The Resolve tool starts hidden, and the timer interval is 1000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsView));
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("AlarmsEvents");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("PECTime");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadEventData");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveEventData");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportEventData");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Freeze", "");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FilterEventlog", "");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintEventLog");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearEventLog");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResolveEventLog");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("PECTime");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool1 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer2");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("AlarmsEvents");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadEventData");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveEventData");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportEventData");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Freeze", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearEventLog");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FilterEventlog", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResolveEventLog");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("LoadEventData");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SaveEventData");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExportEventData");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Freeze", "");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("FilterEventlog", "");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PrintEventLog");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ClearEventLog");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ResolveEventLog");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool3 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("PECTime");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer");
            Infragistics.Win.UltraWinToolbars.LabelTool labelTool4 = new Infragistics.Win.UltraWinToolbars.LabelTool("Spacer2");
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.Panel1_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this._Panel1_Toolbars_Dock_Area_1_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManagerPecTime = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._Panel1_Toolbars_Dock_Area_1_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel1_Toolbars_Dock_Area_1_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel1_Toolbars_Dock_Area_1_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.Panel2_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
            this._Panel2_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._Panel2_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel2_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Panel2_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pendingEventList = new PecToolPendingEventList();
            this.panel1 = new System.Windows.Forms.Panel();
            this.eventLog = new PecToolDeviceEventLog();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AEModule_Fill_Panel = new System.Windows.Forms.Panel();
            this.pecTimeUpdateTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.Panel1_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManagerPecTime)).BeginInit();
            this.Panel2_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.AEModule_Fill_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.Panel1_Fill_Panel);
            this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_1_Left);
            this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_1_Right);
            this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_1_Bottom);
            this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_1_Top);
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.Panel2_Fill_Panel);
            this.splitContainer2.Panel2.Controls.Add(this._Panel2_Toolbars_Dock_Area_Left);
            this.splitContainer2.Panel2.Controls.Add(this._Panel2_Toolbars_Dock_Area_Right);
            this.splitContainer2.Panel2.Controls.Add(this._Panel2_Toolbars_Dock_Area_Bottom);
            this.splitContainer2.Panel2.Controls.Add(this._Panel2_Toolbars_Dock_Area_Top);
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            // 
            // Panel1_Fill_Panel
            // 
            this.Panel1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.Panel1_Fill_Panel, "Panel1_Fill_Panel");
            this.Panel1_Fill_Panel.Name = "Panel1_Fill_Panel";
            // 
            // _Panel1_Toolbars_Dock_Area_1_Left
            // 
            this._Panel1_Toolbars_Dock_Area_1_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_1_Left.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_1_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._Panel1_Toolbars_Dock_Area_1_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel1_Toolbars_Dock_Area_1_Left, "_Panel1_Toolbars_Dock_Area_1_Left");
            this._Panel1_Toolbars_Dock_Area_1_Left.Name = "_Panel1_Toolbars_Dock_Area_1_Left";
            this._Panel1_Toolbars_Dock_Area_1_Left.ToolbarsManager = this.ultraToolbarsManagerPecTime;
            // 
            // ultraToolbarsManagerPecTime
            // 
            this.ultraToolbarsManagerPecTime.DesignerFlags = 1;
            this.ultraToolbarsManagerPecTime.DockWithinContainer = this.splitContainer2.Panel2;
            this.ultraToolbarsManagerPecTime.LockToolbars = true;
            this.ultraToolbarsManagerPecTime.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManagerPecTime.ShowFullMenusDelay = 500;
            this.ultraToolbarsManagerPecTime.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            textBoxTool1.InstanceProps.Width = 221;
            resources.ApplyResources(textBoxTool1.SharedProps, "textBoxTool1.SharedProps");
            textBoxTool1.ForceApplyResources = "SharedProps";
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            textBoxTool1});
            ultraToolbar1.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            this.ultraToolbarsManagerPecTime.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance1.Image = Resources.Open;
            buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
            resources.ApplyResources(buttonTool4.SharedPropsInternal, "buttonTool4.SharedPropsInternal");
            resources.ApplyResources(buttonTool4.SharedProps, "buttonTool4.SharedProps");
            buttonTool4.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance2.Image = Resources.Save;
            buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(buttonTool5.SharedPropsInternal, "buttonTool5.SharedPropsInternal");
            resources.ApplyResources(buttonTool5.SharedProps, "buttonTool5.SharedProps");
            buttonTool5.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance3.Image = Resources.Excel;
            buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(buttonTool6.SharedPropsInternal, "buttonTool6.SharedPropsInternal");
            resources.ApplyResources(buttonTool6.SharedProps, "buttonTool6.SharedProps");
            buttonTool6.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance4.Image = Resources.FreezeOff;
            stateButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            appearance5.Image = Resources.FreezeOn;
            stateButtonTool2.SharedPropsInternal.AppearancesSmall.PressedAppearance = appearance5;
            resources.ApplyResources(stateButtonTool2.SharedPropsInternal, "stateButtonTool2.SharedPropsInternal");
            resources.ApplyResources(stateButtonTool2.SharedProps, "stateButtonTool2.SharedProps");
            stateButtonTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance6.Image = resources.GetObject("appearance6.Image");
            stateButtonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(stateButtonTool10.SharedPropsInternal, "stateButtonTool10.SharedPropsInternal");
            resources.ApplyResources(stateButtonTool10.SharedProps, "stateButtonTool10.SharedProps");
            stateButtonTool10.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance7.Image = Resources.Print;
            buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(buttonTool7.SharedPropsInternal, "buttonTool7.SharedPropsInternal");
            resources.ApplyResources(buttonTool7.SharedProps, "buttonTool7.SharedProps");
            buttonTool7.ForceApplyResources = "SharedProps|SharedPropsInternal";
            resources.ApplyResources(buttonTool8.SharedProps, "buttonTool8.SharedProps");
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            buttonTool8.ForceApplyResources = "SharedProps|SharedPropsInternal";
            resources.ApplyResources(buttonTool9.SharedProps, "buttonTool9.SharedProps");
            resources.ApplyResources(buttonTool9.SharedPropsInternal, "buttonTool9.SharedPropsInternal");
            buttonTool9.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance8.BackColorDisabled = System.Drawing.Color.White;
            appearance8.ForeColorDisabled = System.Drawing.Color.Black;
            textBoxTool2.EditAppearance = appearance8;
            textBoxTool2.Locked = true;
            appearance9.ForeColorDisabled = System.Drawing.Color.Black;
            textBoxTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(textBoxTool2.SharedPropsInternal, "textBoxTool2.SharedPropsInternal");
            textBoxTool2.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            textBoxTool2.SharedPropsInternal.Enabled = false;
            resources.ApplyResources(textBoxTool2.SharedProps, "textBoxTool2.SharedProps");
            textBoxTool2.ForceApplyResources = "SharedProps|SharedPropsInternal";
            labelTool1.SharedPropsInternal.Enabled = false;
            labelTool1.SharedPropsInternal.Spring = true;
            labelTool2.SharedPropsInternal.Enabled = false;
            labelTool2.SharedPropsInternal.Width = 2;
            this.ultraToolbarsManagerPecTime.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool4,
            buttonTool5,
            buttonTool6,
            stateButtonTool2,
            stateButtonTool10,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            textBoxTool2,
            labelTool1,
            labelTool2});
            // 
            // _Panel1_Toolbars_Dock_Area_1_Right
            // 
            this._Panel1_Toolbars_Dock_Area_1_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_1_Right.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_1_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._Panel1_Toolbars_Dock_Area_1_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel1_Toolbars_Dock_Area_1_Right, "_Panel1_Toolbars_Dock_Area_1_Right");
            this._Panel1_Toolbars_Dock_Area_1_Right.Name = "_Panel1_Toolbars_Dock_Area_1_Right";
            this._Panel1_Toolbars_Dock_Area_1_Right.ToolbarsManager = this.ultraToolbarsManagerPecTime;
            // 
            // _Panel1_Toolbars_Dock_Area_1_Bottom
            // 
            this._Panel1_Toolbars_Dock_Area_1_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_1_Bottom.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_1_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._Panel1_Toolbars_Dock_Area_1_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel1_Toolbars_Dock_Area_1_Bottom, "_Panel1_Toolbars_Dock_Area_1_Bottom");
            this._Panel1_Toolbars_Dock_Area_1_Bottom.Name = "_Panel1_Toolbars_Dock_Area_1_Bottom";
            this._Panel1_Toolbars_Dock_Area_1_Bottom.ToolbarsManager = this.ultraToolbarsManagerPecTime;
            // 
            // _Panel1_Toolbars_Dock_Area_1_Top
            // 
            this._Panel1_Toolbars_Dock_Area_1_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel1_Toolbars_Dock_Area_1_Top.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel1_Toolbars_Dock_Area_1_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._Panel1_Toolbars_Dock_Area_1_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel1_Toolbars_Dock_Area_1_Top, "_Panel1_Toolbars_Dock_Area_1_Top");
            this._Panel1_Toolbars_Dock_Area_1_Top.Name = "_Panel1_Toolbars_Dock_Area_1_Top";
            this._Panel1_Toolbars_Dock_Area_1_Top.ToolbarsManager = this.ultraToolbarsManagerPecTime;
            // 
            // Panel2_Fill_Panel
            // 
            this.Panel2_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.Panel2_Fill_Panel, "Panel2_Fill_Panel");
            this.Panel2_Fill_Panel.Name = "Panel2_Fill_Panel";
            // 
            // _Panel2_Toolbars_Dock_Area_Left
            // 
            this._Panel2_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel2_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel2_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._Panel2_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel2_Toolbars_Dock_Area_Left, "_Panel2_Toolbars_Dock_Area_Left");
            this._Panel2_Toolbars_Dock_Area_Left.Name = "_Panel2_Toolbars_Dock_Area_Left";
            this._Panel2_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this.splitContainer2.Panel1;
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 0;
            buttonTool11.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(buttonTool11.SharedProps, "buttonTool11.SharedProps");
            buttonTool11.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool13.SharedProps, "buttonTool13.SharedProps");
            buttonTool13.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool14.SharedProps, "buttonTool14.SharedProps");
            buttonTool14.ForceApplyResources = "SharedProps";
            stateButtonTool3.InstanceProps.IsFirstInGroup = true;
            resources.ApplyResources(stateButtonTool3.SharedProps, "stateButtonTool3.SharedProps");
            stateButtonTool3.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool15.SharedProps, "buttonTool15.SharedProps");
            buttonTool15.ForceApplyResources = "SharedProps";
            resources.ApplyResources(stateButtonTool4.SharedProps, "stateButtonTool4.SharedProps");
            stateButtonTool4.ForceApplyResources = "SharedProps";
            resources.ApplyResources(buttonTool16.SharedProps, "buttonTool16.SharedProps");
            buttonTool16.ForceApplyResources = "SharedProps";
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            buttonTool13,
            buttonTool14,
            stateButtonTool3,
            buttonTool15,
            stateButtonTool4,
            buttonTool16});
            ultraToolbar2.Settings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            ultraToolbar2.Settings.FillEntireRow = Infragistics.Win.DefaultableBoolean.True;
            resources.ApplyResources(ultraToolbar2, "ultraToolbar2");
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar2});
            appearance10.Image = Resources.Open;
            buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(buttonTool17.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
            resources.ApplyResources(buttonTool17.SharedProps, "buttonTool17.SharedProps");
            buttonTool17.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance11.Image = Resources.Save;
            buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            resources.ApplyResources(buttonTool18.SharedProps, "buttonTool18.SharedProps");
            buttonTool18.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance12.Image = Resources.Excel;
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance12;
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            resources.ApplyResources(buttonTool19.SharedProps, "buttonTool19.SharedProps");
            buttonTool19.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance13.Image = Resources.FreezeOff;
            stateButtonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            appearance14.Image = Resources.FreezeOn;
            stateButtonTool5.SharedPropsInternal.AppearancesSmall.PressedAppearance = appearance14;
            resources.ApplyResources(stateButtonTool5.SharedPropsInternal, "stateButtonTool5.SharedPropsInternal");
            resources.ApplyResources(stateButtonTool5.SharedProps, "stateButtonTool5.SharedProps");
            stateButtonTool5.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance15.Image = resources.GetObject("appearance15.Image");
            stateButtonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(stateButtonTool7.SharedPropsInternal, "stateButtonTool7.SharedPropsInternal");
            resources.ApplyResources(stateButtonTool7.SharedProps, "stateButtonTool7.SharedProps");
            stateButtonTool7.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance16.Image = Resources.Print;
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            resources.ApplyResources(buttonTool20.SharedProps, "buttonTool20.SharedProps");
            buttonTool20.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance17.Image = Resources.DeleteTable;
            buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(buttonTool21.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            resources.ApplyResources(buttonTool21.SharedProps, "buttonTool21.SharedProps");
            buttonTool21.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance18.Image = Resources.Resolve1;
            buttonTool22.SharedPropsInternal.AppearancesLarge.Appearance = appearance18;
            appearance19.Image = Resources.Resolve1;
            buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            buttonTool22.SharedPropsInternal.Visible = false;
            resources.ApplyResources(buttonTool22.SharedProps, "buttonTool22.SharedProps");
            buttonTool22.ForceApplyResources = "SharedProps|SharedPropsInternal";
            appearance20.BackColorDisabled = System.Drawing.Color.White;
            appearance20.ForeColorDisabled = System.Drawing.Color.Black;
            textBoxTool3.EditAppearance = appearance20;
            textBoxTool3.Locked = true;
            appearance21.ForeColorDisabled = System.Drawing.Color.Black;
            textBoxTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(textBoxTool3.SharedPropsInternal, "textBoxTool3.SharedPropsInternal");
            textBoxTool3.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            textBoxTool3.SharedPropsInternal.Enabled = false;
            resources.ApplyResources(textBoxTool3.SharedProps, "textBoxTool3.SharedProps");
            textBoxTool3.ForceApplyResources = "SharedProps|SharedPropsInternal";
            labelTool3.SharedPropsInternal.Enabled = false;
            labelTool3.SharedPropsInternal.Spring = true;
            labelTool4.SharedPropsInternal.Enabled = false;
            labelTool4.SharedPropsInternal.Width = 2;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool17,
            buttonTool18,
            buttonTool19,
            stateButtonTool5,
            stateButtonTool7,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            textBoxTool3,
            labelTool3,
            labelTool4});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _Panel2_Toolbars_Dock_Area_Right
            // 
            this._Panel2_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel2_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel2_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._Panel2_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel2_Toolbars_Dock_Area_Right, "_Panel2_Toolbars_Dock_Area_Right");
            this._Panel2_Toolbars_Dock_Area_Right.Name = "_Panel2_Toolbars_Dock_Area_Right";
            this._Panel2_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Panel2_Toolbars_Dock_Area_Bottom
            // 
            this._Panel2_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel2_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel2_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._Panel2_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel2_Toolbars_Dock_Area_Bottom, "_Panel2_Toolbars_Dock_Area_Bottom");
            this._Panel2_Toolbars_Dock_Area_Bottom.Name = "_Panel2_Toolbars_Dock_Area_Bottom";
            this._Panel2_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Panel2_Toolbars_Dock_Area_Top
            // 
            this._Panel2_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Panel2_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(229, 229, 215);
            this._Panel2_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._Panel2_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._Panel2_Toolbars_Dock_Area_Top, "_Panel2_Toolbars_Dock_Area_Top");
            this._Panel2_Toolbars_Dock_Area_Top.Name = "_Panel2_Toolbars_Dock_Area_Top";
            this._Panel2_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pendingEventList);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            // 
            // pendingEventList
            // 
            this.pendingEventList.BackColor = System.Drawing.Color.FromArgb(138, 138, 127);
            resources.ApplyResources(this.pendingEventList, "pendingEventList");
            this.pendingEventList.Name = "pendingEventList";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.eventLog);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // eventLog
            // 
            this.eventLog.BackColor = System.Drawing.Color.FromArgb(138, 138, 127);
            this.eventLog.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.eventLog, "eventLog");
            this.eventLog.Freezed = false;
            this.eventLog.Name = "eventLog";
            this.eventLog.EventLogDoubleClicked += new System.EventHandler(this.eventLog_EventLogDoubleClicked);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // AEModule_Fill_Panel
            // 
            this.AEModule_Fill_Panel.Controls.Add(this.splitContainer1);
            this.AEModule_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.AEModule_Fill_Panel, "AEModule_Fill_Panel");
            this.AEModule_Fill_Panel.Name = "AEModule_Fill_Panel";
            // 
            // pecTimeUpdateTimer
            // 
            this.pecTimeUpdateTimer.Interval = 1000;
            this.pecTimeUpdateTimer.Tick += new System.EventHandler(this.pecTimeUpdateTimer_Tick);
            // 
            // EventsView
            // 
            this.Controls.Add(this.AEModule_Fill_Panel);
            this.Controls.Add(this.splitContainer2);
            this.Name = "EventsView";
            resources.ApplyResources(this, "$this");
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.Panel1_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManagerPecTime)).EndInit();
            this.Panel2_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.AEModule_Fill_Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
