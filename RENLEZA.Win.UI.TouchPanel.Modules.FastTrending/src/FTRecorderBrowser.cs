/*
 * Lists the fast trending recorders of the connected device in a grid and lets the user start,
 * stop, configure or export the selected one from a context menu. OnLoad sets _deviceService only
 * when the device is connected and has at least one recorder, and every menu action and refresh
 * reads that field. InitRecorderList rebinds the grid and restores the previous selection by
 * index. RecorderGridInitializeRow and the two-second timer fill the Start and Recording cells
 * from each recorder's recorded data. A configuration change is edited in a modal TrendItemBrowser
 * and then sent asynchronously; its callback returns to the UI thread, reports failure, refreshes
 * the list and re-enables the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DRAVEVIO.CT.Win.UI.Editors.PecTool;

using Autofac;

using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Data_Points;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Monitoring;
using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.AC_800PEC_Tool;
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Properties;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
  internal class FTRecorderBrowser : CTDialog
  {
    private readonly IDeviceManager                _deviceManager;
    private readonly Func<IDataPointDescriptor, bool> _dataPointFilter;
    private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
    private readonly IUserGroupHandler _userGroupHandler;
    /// <summary>
    /// Stays null until OnLoad finds a connected device with recorders; InitRecorderList and the
    /// configure path use it without a null check.
    /// </summary>
    private IFastTrendingRecorderManager           _deviceService;
    private readonly BoundGridHandler<IFastTrendingRecorder> _gridHandler;

    public IFastTrendingRecorder SelectedRecorder
    {
      get { return _gridHandler.ActiveItem; }
    }

    /// <summary>
    /// The Start and Recording cell values are written only by RecorderGridInitializeRow and
    /// PollingTimerTick, never by binding.
    /// </summary>
    private UltraGridColumn StartTimeColumn
    {
      get { return recorderGrid.DisplayLayout.Bands[0].Columns["Start"]; }
    }

    private UltraGridColumn RecordingColumn
    {
      get { return recorderGrid.DisplayLayout.Bands[0].Columns["Recording"]; }
    }

    public FTRecorderBrowser(IDeviceManager deviceManager, Func<IDataPointDescriptor, bool> dataPointFilter, AppEnvironmentSettingsProvider appEnvironmentSettings, IUserGroupHandler userGroupHandler)
    {
      if (appEnvironmentSettings == null)
      {
        throw new ArgumentNullException("appEnvironmentSettings");
      }

      if (userGroupHandler == null)
      {
        throw new ArgumentNullException("userGroupHandler");
      }

      InitializeComponent();

      // The standard "G" format shows the date plus the long time in the current culture.
      StartTimeColumn.Format = "G";

      _deviceManager = deviceManager;
      _dataPointFilter = dataPointFilter;
      _appEnvironmentSettings = appEnvironmentSettings;
      _userGroupHandler = userGroupHandler;
      // OK stays disabled until OnLoad or InitRecorderList finds at least one recorder.
      btnOk.Enabled = false;

      _gridHandler = new BoundGridHandler<IFastTrendingRecorder>(recorderGrid);
      _gridHandler.ItemSelected += OnRecorderSelected;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if (DesignMode)
      {
        return;
      }

      //Device not connected. How could anyone possibly load any recorders?
      if (!_deviceManager.IsConnected)
      {
        return;
      }

      IFastTrendingRecorderManager fastTrendingRecorderManager = _deviceManager.ServiceProvider.GetDeviceService<IFastTrendingRecorderManager>();

      // With zero recorders the grid keeps its empty designer binding, _deviceService stays null
      // and OK stays disabled.
      if (fastTrendingRecorderManager.GetRecorders().Count <= 0)
      {
        return;
      }

      _deviceService = fastTrendingRecorderManager;

      InitRecorderList();

      btnOk.Enabled = true;
    }

    private void RecorderGridInitializeRow(object sender, InitializeRowEventArgs e)
    {
      IFastTrendingRecorder recorder = (IFastTrendingRecorder)e.Row.ListObject;
      LogGroup            data     = recorder.GetRecordedData();

      // The cast to object gives both branches of the conditional a common type, so a log with no
      // data leaves the cell blank.
      e.Row.Cells[StartTimeColumn].Value = data != null && !data.HasNoData ? (object)data.GetFirstTimestamp() : null;

      // The Recording column has a Bitmap data type, so it shows one of two images.
      e.Row.Cells[RecordingColumn].Value = recorder.IsRecording ? Resource1.Record : Resource1.Stop;
    }

    private void OnRecorderSelected(IFastTrendingRecorder item, int listIndex)
    {
      configureToolStripMenuItem.Enabled = true;
    }

    private void DoSthWithRecorder(Action<IFastTrendingRecorder> specificAction)
    {
      try
      {
        IFastTrendingRecorder recorder = _gridHandler.ActiveItem;
        specificAction(recorder);
      }
      catch (Exception exception)
      {
        Dialogs.ShowError(exception.Message);
      }
    }

    private void StartRecordingToolStripMenuItemClick(object sender, EventArgs e)
    {
      // Exceptions from the start request are caught by DoSthWithRecorder and shown as an error
      // dialog.
      DoSthWithRecorder(recorder =>
      {
        IFastTrendingConfiguration cfg = recorder.GetCurrentConfigurationClone();

        // A zero sampling interval counts as unconfigured, so the user gets an error and the
        // recorder is not started.
        if (cfg.SamplingInterval == 0)
        {
          ShowMalpreconfiguredRecorderMessage();
          return;
        }

        recorder.StartRecorder(FastTrendingUtil.GetFastTrendingTempFolder(_appEnvironmentSettings));

        // Rebinding shows the new state at once instead of waiting for the next timer tick.
        InitRecorderList();
      });
    }

    private void ShowMalpreconfiguredRecorderMessage()
    {
      Dialogs.ShowError(string.Format(Resources.MalpreconfiguredRecorderMessage, SelectedRecorder.Name));
    }

    private void StopRecordingToolStripMenuItemClick(object sender, EventArgs e)
    {
      DoSthWithRecorder(recorder =>
      {
        (recorder).StopRecorder(true);
        InitRecorderList();
      });
    }

    /// <summary>
    /// Unlike start and stop, this handler is not wrapped in DoSthWithRecorder, so its exceptions
    /// are not turned into an error dialog. Double-clicking a row also runs it.
    /// </summary>
    private void ConfigureToolStripMenuItemClick(object sender, EventArgs e)
    {
      IFastTrendingRecorder        recorder         = _gridHandler.ActiveItem;
      IFastTrendingConfiguration config = recorder.GetCurrentConfigurationClone();

      if (config.SamplingInterval == 0)
      {
        ShowMalpreconfiguredRecorderMessage();
        return;
      }

      // Only recordable items that pass the predicate given to the constructor are offered.
      IDataPointGroup recordableDataPointGroup = new FilteredDataPointGroup(_deviceService.GetRecordableItems(), _dataPointFilter);

      // The device manager is looked up from the recorder's parent device id, not taken from the
      // injected one.
      IDeviceManager deviceManager = AppEnvironment.DeviceRegistry.GetDeviceManager(recorder.ParentDeviceId);

      IDataPointGroup userGroup = _userGroupHandler.TryGetUserGroup(deviceManager.DataProvider);

      int maxRecordedDataPoints = recorder.MaxRecordedDataPoints;

      // The current recorded points become (id, index) pairs so the browser can show them as
      // selected.
      List<MonitoredItem> selectedMonitoredItems = config.RecordedDataPoints.Select(dp => new MonitoredItem(dp.MonitoredDataPoint.DataPointId, dp.Index)).ToList();
      
      FtAdvancedConfiguration dataModel = new FtAdvancedConfiguration(recorder, config);

      using (TrendItemBrowser configurationForm = new TrendItemBrowser(new FastTrendingItemBrowserPresenter(dataModel, deviceManager, userGroup, recordableDataPointGroup, maxRecordedDataPoints, selectedMonitoredItems)))
      {
        // On cancel nothing is sent, and the cloned config is discarded.
        if (configurationForm.ShowDialog(this) != DialogResult.OK)
        {
          return;
        }
      }

      // Configure and OK stay disabled while the request is in flight.
      // OnConfigurationRequestResult re-enables them. The config sent is the same object handed to
      // FtAdvancedConfiguration.
      configureToolStripMenuItem.Enabled = false;
      btnOk.Enabled = false;
      _deviceService.SetConfiguration(config, OnConfigurationRequestResult);
    }

    private void OnConfigurationRequestResult(ConfigurationRequestResult requestResult)
    {
      // The result can arrive after the form has started disposing.
      if (Disposing || IsDisposed)
      {
        return;
      }

      if (InvokeRequired)
      {
        // BeginInvoke queues this same method on the UI thread and returns without waiting.
        BeginInvoke(new FastTrendingConfigurationStatusHandler(OnConfigurationRequestResult), requestResult);
        return;
      }

      if (requestResult.Status != DataRequestStatus.Success)
      {
        string deviceName = requestResult.Recorder.GetDeviceInformation().DeviceName;
        string message = string.Format(Resources.Error_ConfigurationChangeFailed, requestResult.Recorder.Name, deviceName);
        Dialogs.ShowError(message);
      }

      //Current device, need to refresh
      if (requestResult.Recorder.ParentDeviceId == _deviceService.DeviceId)
      {
        InitRecorderList();
      }

      configureToolStripMenuItem.Enabled = true;
      btnOk.Enabled = true;
    }

    private void InitRecorderList()
    {
      FastTrendingRecorderCollection recorderList = _deviceService.GetRecorders();

      // If the old index was 2 and the new list has 3 rows, row 2 is reselected. If the new list
      // has 2 rows, row 0 is selected.
      int oldidx = -1;

      if (_gridHandler != null)
      {
        oldidx = _gridHandler.ActiveItemIndex;
      }

      // Rebinding raises InitializeRow for each row, which fills the Start and Recording cells.
      recorderGrid.DataSource = recorderList;

      _gridHandler.Items = recorderList;
      btnOk.Enabled = recorderList.Count > 0;

      //Empty list, do nothing..
      if (recorderList.Count == 0)
      {
        return;
      }

      if (oldidx >= 0 && recorderList.Count > oldidx)
      {
        _gridHandler.SelectIndex(oldidx);
        // OnRecorderSelected is called directly so Configure is enabled for the selection set in
        // code.
        OnRecorderSelected(recorderList.GetByIndex(oldidx), oldidx);
      }
      else
      {
        const int IDX = 0;
        _gridHandler.SelectIndex(IDX);
        OnRecorderSelected(recorderList.GetByIndex(IDX), IDX);
      }
    }

    /// <summary>
    /// Runs every 2000 ms on the UI thread. It updates the existing rows in place, so the selection
    /// and binding are kept. Errors are logged rather than shown.
    /// </summary>
    private void PollingTimerTick(object sender, EventArgs e)
    {
      try
      {
        lock (this)
        {
          foreach (UltraGridRow row in recorderGrid.Rows)
          {
            IFastTrendingRecorder recorder = (IFastTrendingRecorder)row.ListObject;

            if (recorder == null)
              continue;

            LogGroup data = recorder.GetRecordedData();

            if (data != null && !data.HasNoData)
            {
              row.Cells[StartTimeColumn].Value = data.GetFirstTimestamp();
              row.Cells[RecordingColumn].Value = recorder.IsRecording ? Resource1.Record : Resource1.Stop;
            }
            else
            {
              row.Cells[StartTimeColumn].Value = null;
              row.Cells[RecordingColumn].Value = recorder.IsRecording ? Resource1.Record : Resource1.Stop;
            }
          }
        }
      }
      catch (Exception ex)
      {
        CTLog.Instance.Log(ex);
      }
    }

    /// <summary>
    /// With an active row, Configure is left as it is. Start and Stop are enabled opposite to each
    /// other from IsRecording.
    /// </summary>
    private void ContextMenuStrip1Opening(object sender, CancelEventArgs e)
    {
      if (recorderGrid.ActiveRow != null)
      {
        IFastTrendingRecorder recorder = (IFastTrendingRecorder)recorderGrid.ActiveRow.ListObject;
        LogGroup            data     = recorder.GetRecordedData();

        saveLogsToolStripMenuItem.Enabled = data != null && !data.HasNoData;

        startRecordingToolStripMenuItem.Enabled = !recorder.IsRecording;
        stopRecordingToolStripMenuItem.Enabled = recorder.IsRecording;
        return;
      }

      // With no active row, every action, including Configure, is disabled.
      saveLogsToolStripMenuItem.Enabled = false;
      configureToolStripMenuItem.Enabled = false;
      startRecordingToolStripMenuItem.Enabled = false;
      stopRecordingToolStripMenuItem.Enabled = false;
    }

    private void SaveLogsToolStripMenuItemClick(object sender, EventArgs e)
    {
      IFastTrendingRecorder recorder = _gridHandler.ActiveItem;

      // The export of the active recorder's logs is done entirely by FastTrendingUtil, with this
      // form as owner.
      FastTrendingUtil.ExportLogs(this, _appEnvironmentSettings, recorder, new PecToolEditorProvider(), new DummyHistoryProvider<string>());
    }

    private void RecorderGridDoubleClickRow(object sender, DoubleClickRowEventArgs e)
    {
      ConfigureToolStripMenuItemClick(sender, e);
    }

    /// <summary>
    /// components owns the context menu, the binding source and the polling timer, so disposing it
    /// also stops the timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private UltraGrid recorderGrid;
    private BindingSource bindingSource1;
    /// <summary>
    /// Enabled in InitializeComponent, so it ticks from construction on, even before OnLoad binds
    /// any recorders.
    /// </summary>
    private Timer pollingTimer;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem saveLogsToolStripMenuItem;
    private UltraButton btnCancel;
    private UltraButton btnOk;
    private ToolStripMenuItem configureToolStripMenuItem;
    private ToolStripMenuItem startRecordingToolStripMenuItem;
    private ToolStripMenuItem stopRecordingToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripSeparator toolStripSeparator2;

    /// <summary>
    /// Most recorder properties are hidden columns. Start, SamplingInterval and Recording are
    /// created with an extra index, and the grid disallows edits, adds and deletes.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      UltraGridBand ultraGridBand1 = new UltraGridBand("IFastTrendingRecorder", -1);
      UltraGridColumn ultraGridColumn1 = new UltraGridColumn("SyncRoot");
      UltraGridColumn ultraGridColumn2 = new UltraGridColumn("ParentDeviceId");
      UltraGridColumn ultraGridColumn3 = new UltraGridColumn("RecorderId");
      UltraGridColumn ultraGridColumn4 = new UltraGridColumn("Name");
      UltraGridColumn ultraGridColumn5 = new UltraGridColumn("MinRefreshInterval");
      UltraGridColumn ultraGridColumn6 = new UltraGridColumn("MaxBufferSize");
      UltraGridColumn ultraGridColumn7 = new UltraGridColumn("MinSamplingInterval");
      UltraGridColumn ultraGridColumn8 = new UltraGridColumn("MinLogSize");
      UltraGridColumn ultraGridColumn9 = new UltraGridColumn("MaxRecordedDataPoints");
      UltraGridColumn ultraGridColumn10 = new UltraGridColumn("IsRecording");
      UltraGridColumn ultraGridColumn11 = new UltraGridColumn("Start", 0);
      UltraGridColumn ultraGridColumn12 = new UltraGridColumn("SamplingInterval", 1);
      UltraGridColumn ultraGridColumn13 = new UltraGridColumn("Recording", 2);
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FTRecorderBrowser));
      recorderGrid = new UltraGrid();
      contextMenuStrip1 = new ContextMenuStrip(components);
      startRecordingToolStripMenuItem = new ToolStripMenuItem();
      stopRecordingToolStripMenuItem = new ToolStripMenuItem();
      toolStripSeparator1 = new ToolStripSeparator();
      configureToolStripMenuItem = new ToolStripMenuItem();
      toolStripSeparator2 = new ToolStripSeparator();
      saveLogsToolStripMenuItem = new ToolStripMenuItem();
      bindingSource1 = new BindingSource(components);
      pollingTimer = new Timer(components);
      btnCancel = new UltraButton();
      btnOk = new UltraButton();
      ((ISupportInitialize)recorderGrid).BeginInit();
      contextMenuStrip1.SuspendLayout();
      ((ISupportInitialize)bindingSource1).BeginInit();
      SuspendLayout();
      // 
      // recorderGrid
      // 
      recorderGrid.ContextMenuStrip = contextMenuStrip1;
      recorderGrid.DataSource = bindingSource1;
      appearance1.BackColor = System.Drawing.SystemColors.Window;
      appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
      resources.ApplyResources(appearance1, "appearance1");
      appearance1.ForceApplyResources = "FontData|";
      recorderGrid.DisplayLayout.Appearance = appearance1;
      recorderGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
      ultraGridColumn1.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn1.Header.VisiblePosition = 8;
      ultraGridColumn1.Hidden = true;
      ultraGridColumn1.Width = 56;
      ultraGridColumn2.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn2.Header.VisiblePosition = 10;
      ultraGridColumn2.Hidden = true;
      ultraGridColumn2.Width = 136;
      ultraGridColumn3.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn3.Header.VisiblePosition = 7;
      ultraGridColumn3.Hidden = true;
      ultraGridColumn3.Width = 77;
      ultraGridColumn4.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn4.Header.Caption = resources.GetString("resource.Caption");
      ultraGridColumn4.Header.VisiblePosition = 2;
      ultraGridColumn4.Width = 167;
      ultraGridColumn5.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn5.Header.VisiblePosition = 12;
      ultraGridColumn5.Hidden = true;
      ultraGridColumn5.Width = 80;
      ultraGridColumn6.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn6.Header.VisiblePosition = 9;
      ultraGridColumn6.Hidden = true;
      ultraGridColumn6.Width = 88;
      ultraGridColumn7.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn7.Header.VisiblePosition = 11;
      ultraGridColumn7.Hidden = true;
      ultraGridColumn7.Width = 98;
      ultraGridColumn8.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn8.Header.VisiblePosition = 6;
      ultraGridColumn8.Hidden = true;
      ultraGridColumn8.Width = 61;
      ultraGridColumn9.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn9.Header.Caption = resources.GetString("resource.Caption1");
      ultraGridColumn9.Header.VisiblePosition = 4;
      ultraGridColumn9.MaxWidth = 40;
      ultraGridColumn9.MinWidth = 40;
      ultraGridColumn9.Width = 40;
      ultraGridColumn10.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn10.Header.Caption = resources.GetString("resource.Caption2");
      ultraGridColumn10.Header.VisiblePosition = 0;
      ultraGridColumn10.Hidden = true;
      ultraGridColumn10.MaxWidth = 40;
      ultraGridColumn10.MinWidth = 40;
      ultraGridColumn10.Width = 40;
      ultraGridColumn11.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn11.DataType = typeof(DateTime);
      ultraGridColumn11.Header.Caption = resources.GetString("resource.Caption3");
      ultraGridColumn11.Header.VisiblePosition = 5;
      ultraGridColumn11.MaxWidth = 140;
      ultraGridColumn11.MinWidth = 140;
      ultraGridColumn11.Width = 140;
      ultraGridColumn12.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn12.DataType = typeof(int);
      ultraGridColumn12.Header.Caption = resources.GetString("resource.Caption4");
      ultraGridColumn12.Header.ToolTipText = "Configured Sampling Interval";
      ultraGridColumn12.Header.VisiblePosition = 3;
      ultraGridColumn12.MaxWidth = 80;
      ultraGridColumn12.MinWidth = 80;
      ultraGridColumn12.Width = 80;
      ultraGridColumn13.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
      ultraGridColumn13.DataType = typeof(System.Drawing.Bitmap);
      ultraGridColumn13.Header.VisiblePosition = 1;
      ultraGridColumn13.Width = 78;
      ultraGridBand1.Columns.AddRange(new object[] {
        ultraGridColumn1,
        ultraGridColumn2,
        ultraGridColumn3,
        ultraGridColumn4,
        ultraGridColumn5,
        ultraGridColumn6,
        ultraGridColumn7,
        ultraGridColumn8,
        ultraGridColumn9,
        ultraGridColumn10,
        ultraGridColumn11,
        ultraGridColumn12,
        ultraGridColumn13});
      recorderGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
      recorderGrid.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
      recorderGrid.DisplayLayout.MaxColScrollRegions = 1;
      recorderGrid.DisplayLayout.MaxRowScrollRegions = 1;
      recorderGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
      recorderGrid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
      recorderGrid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
      recorderGrid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
      recorderGrid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
      recorderGrid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
      recorderGrid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.None;
      appearance6.ImageHAlign = HAlign.Center;
      appearance6.ImageVAlign = VAlign.Middle;
      resources.ApplyResources(appearance6, "appearance6");
      resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
      appearance6.ForceApplyResources = "|FontData";
      recorderGrid.DisplayLayout.Override.CellAppearance = appearance6;
      recorderGrid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
      recorderGrid.DisplayLayout.Override.CellPadding = 0;
      recorderGrid.DisplayLayout.Override.DefaultRowHeight = 20;
      recorderGrid.DisplayLayout.Override.FixedRowSortOrder = FixedRowSortOrder.Sorted;
      resources.ApplyResources(appearance8, "appearance8");
      resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
      appearance8.ForceApplyResources = "|FontData";
      recorderGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
      recorderGrid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
      recorderGrid.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
      appearance9.BackColor = System.Drawing.Color.WhiteSmoke;
      resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
      resources.ApplyResources(appearance9, "appearance9");
      appearance9.ForceApplyResources = "FontData|";
      recorderGrid.DisplayLayout.Override.RowAlternateAppearance = appearance9;
      recorderGrid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
      recorderGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
      recorderGrid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
      recorderGrid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
      resources.ApplyResources(recorderGrid, "recorderGrid");
      recorderGrid.Name = "recorderGrid";
      recorderGrid.InitializeRow += RecorderGridInitializeRow;
      recorderGrid.DoubleClickRow += RecorderGridDoubleClickRow;
      // 
      // contextMenuStrip1
      // 
      contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
        startRecordingToolStripMenuItem,
        stopRecordingToolStripMenuItem,
        toolStripSeparator1,
        configureToolStripMenuItem,
        toolStripSeparator2,
        saveLogsToolStripMenuItem});
      contextMenuStrip1.Name = "contextMenuStrip1";
      resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
      contextMenuStrip1.Opening += ContextMenuStrip1Opening;
      // 
      // startRecordingToolStripMenuItem
      // 
      startRecordingToolStripMenuItem.Name = "startRecordingToolStripMenuItem";
      resources.ApplyResources(startRecordingToolStripMenuItem, "startRecordingToolStripMenuItem");
      startRecordingToolStripMenuItem.Click += StartRecordingToolStripMenuItemClick;
      // 
      // stopRecordingToolStripMenuItem
      // 
      stopRecordingToolStripMenuItem.Name = "stopRecordingToolStripMenuItem";
      resources.ApplyResources(stopRecordingToolStripMenuItem, "stopRecordingToolStripMenuItem");
      stopRecordingToolStripMenuItem.Click += StopRecordingToolStripMenuItemClick;
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
      // 
      // configureToolStripMenuItem
      // 
      configureToolStripMenuItem.Name = "configureToolStripMenuItem";
      resources.ApplyResources(configureToolStripMenuItem, "configureToolStripMenuItem");
      configureToolStripMenuItem.Click += ConfigureToolStripMenuItemClick;
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
      // 
      // saveLogsToolStripMenuItem
      // 
      saveLogsToolStripMenuItem.Name = "saveLogsToolStripMenuItem";
      resources.ApplyResources(saveLogsToolStripMenuItem, "saveLogsToolStripMenuItem");
      saveLogsToolStripMenuItem.Click += SaveLogsToolStripMenuItemClick;
      // 
      // bindingSource1
      // 
      bindingSource1.DataSource = typeof(IFastTrendingRecorder);
      // 
      // pollingTimer
      // 
      pollingTimer.Enabled = true;
      pollingTimer.Interval = 2000;
      pollingTimer.Tick += PollingTimerTick;
      // 
      // btnCancel
      // 
      btnCancel.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.Name = "btnCancel";
      // 
      // btnOk
      // 
      btnOk.DialogResult = DialogResult.OK;
      resources.ApplyResources(btnOk, "btnOk");
      btnOk.Name = "btnOk";
      // 
      // FTRecorderBrowser
      // 
      AcceptButton = btnOk;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      Controls.Add(recorderGrid);
      Controls.Add(btnOk);
      Controls.Add(btnCancel);
      Name = "FTRecorderBrowser";
      ((ISupportInitialize)recorderGrid).EndInit();
      contextMenuStrip1.ResumeLayout(false);
      ((ISupportInitialize)bindingSource1).EndInit();
      ResumeLayout(false);
    }

    #endregion
  }
}
