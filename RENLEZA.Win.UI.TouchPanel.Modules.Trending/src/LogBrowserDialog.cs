/*
 * Shows recorded log groups in one grid and the logged values of the selected group in a second
 * grid, and returns the chosen group to the caller. The constructor creates a LogBrowserPresenter
 * and passes it this view. The presenter then fills the two binding sources, switches the OK and
 * delete commands on or off, loads groups from files and deletes groups. The form's event handlers
 * pass control to the presenter: a new selection in logGrid rebinds the data points, a confirmed
 * delete removes the selected group, and an opened file is loaded. Result prefers LoadedGroup over
 * the row selected in the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.GridLogItem;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.Presenters;
using RENLEZA.Util.Logs;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.ViewInterfaces;
using LogEntry = RENLEZA.Util.Logs.LogEntries.LogEntry;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
	/// <summary>
	/// Dialog that allows to view groups of of log (also called records). Each group consists of device and application information, dataPoints configuration and the actual logs of dataPoint values. Data will be loaded and displayed from selected file or directory.
	/// </summary>
	public class LogBrowserDialog : CTDialog, ILogBrowserDialogInternal
	{
		/// <summary>
		/// Created once in the constructor, after the controls exist, with this dialog as its view.
		/// </summary>
		private readonly LogBrowserPresenter _presenter;

		/// <summary>
		/// Gets the item source with all selected group info items.
		/// </summary>
		/// <value>Item source with all selected group info items.</value>
		public BindingSource LogGroupItemsSource
		{
			// logGrid is bound to this source, so items placed here become rows of the group grid.
			get { return logGroupInfoItemBindingSource; }
		}

		/// <summary>
		/// Gets the binding source for log entries.
		/// </summary>
		/// <value>The binding source for log entries.</value>
		public BindingSource DataPointItemSource
		{
			get
			{
				// entryGrid uses this source, whose item type is set to DataPointLogItem in
				// InitializeComponent.
				return dataPointLogItemBindingSource;
			}
		}

		/// <summary>
		/// Gets or sets a value determining whether ok button is enabled.
		/// </summary>
		/// <value><c>true</c> if ok button is enabled; otherwise, <c>false</c>.</value>
		public bool OkButtonEnabled { set { btnOk.Enabled = value; } }

		/// <summary>
		/// Gets or sets a value determining whether delete button is enabled.
		/// </summary>
		/// <value><c>true</c> if delete button is enbaled; otherwise, <c>false</c>.</value>
		public bool DeleteButtonEnabled { set { deleteLogsToolStripMenuItem.Enabled = value; } }

		/// <summary>
		/// Gets the root folder of the logs folder structure.
		/// </summary>
		/// <value>DirectoryInfo object, witch representing logs hierarchy.</value>
		public DirectoryInfo RootFolder { get; set; }

		/// <summary>
		/// Gets the loaded log group.
		/// </summary>
		/// <value>The loaded log group.</value>
		public LogGroupInfo LoadedGroup { get; set; }

		/// <summary>
		/// Adds a control, witch will be shown in the panel with additional info.
		/// </summary>
		/// <param name="control">Control to show.</param>
		public void AddControlWithAdditionalInfo(Control control)
		{
			// Existing controls are not removed, so each call adds one more control to
			// panAdditionalInfo.
			control.Dock = DockStyle.Fill;
			panAdditionalInfo.Controls.Add(control);
		}

		/// <summary>
		/// Gets the selected <see cref="LogGroupInfo"/> item.
		/// </summary>
		/// <value>The selected <see cref="LogGroupInfo"/> item or <see langword="null"/> if no <see cref="LogGroupInfo"/> item is selected.</value>
		public LogGroupInfo SelectedItem
		{
			get
			{
				// logGrid has MultiSelect off and full-row selection, so at most the first row
				// matters; its bound object must be a LogGroupInfoItem for the cast to succeed.
				if (logGrid.SelectedRows.Count > 0)
					return ((LogGroupInfoItem)logGrid.SelectedRows[0].DataBoundItem).GroupInfo;

				return null;
			}
		}

		/// <summary>
		/// Gets the result of the dialog invocation. If file was opened, returns opened file info, otherwise returns the info of the selected item.
		/// </summary>
		/// <value>The result of dialog invocation.</value>
		public LogGroupInfo Result { get { return LoadedGroup ?? SelectedItem; } }

		/// <summary>
		/// Gets the log group file mask.
		/// </summary>
		/// <value>
		/// The log group file mask.
		/// </value>
		protected internal virtual string FileMask
		{
			// Used directly as the OpenFileDialog filter, so it must follow the
			// "description|pattern" form that filter expects.
			get { return Resources.LogGroupFileMask; }
		}

		/// <summary>
		/// Gets a value indicating whether <see langword="this"/> dialog merge swings with previous swing.
		/// </summary>
		/// <value>
		/// <see langword="True"/> if dialog should merge with previous; otherwise, <see langword="false"/>.
		/// </value>
		public bool Merge { get { return cbMerge.Checked; } }

		/// <summary>
		/// Sets a value indicating whether dialog can show merge option.
		/// </summary>
		/// <value>
		///   <c>true</c> if merge option can be shown; otherwise, <c>false</c>.
		/// </value>
		public bool CanMerge { set { cbMerge.Visible = value; } }

		/// <summary>
		/// Initializes a new instance of the <see cref="LogBrowserDialog" /> class.
		/// </summary>
		/// <param name="logInfoControlProvider">Log info control provider for additional info panel.</param>
		/// <exception cref="System.ArgumentNullException">logInfoControlProvider is null.</exception>
		public LogBrowserDialog(RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog.ILogInfoControlProvider logInfoControlProvider)
		{
			// Checked before InitializeComponent, so no controls are created when the argument is
			// missing.
			if (logInfoControlProvider == null)
				throw new ArgumentNullException("logInfoControlProvider");

			InitializeComponent();
			// Must follow InitializeComponent, because the presenter works through this view's
			// control-backed properties.
			_presenter = new LogBrowserPresenter(this, logInfoControlProvider);
		}

		/// <summary>
		/// Binds the specified log group collection.
		/// </summary>
		/// <param name="groupInfos">Log group collection.</param>
		public void BindItems(IEnumerable<LogGroupInfo> groupInfos)
		{
			_presenter.BindItems(groupInfos);
		}

		void BtnOpenFileClick(object sender, EventArgs e)
		{
			// RootFolder must be set before this handler runs, because its FullName becomes the
			// starting directory.
			var fileDialog = new OpenFileDialog
			{
				RestoreDirectory = true,
				Filter = FileMask,
				InitialDirectory = RootFolder.FullName,
			};
			try
			{
				// Cancelling returns here, and the finally block still disposes the file dialog.
				if (fileDialog.ShowDialog() != DialogResult.OK)
					return;

				var file = new FileInfo(fileDialog.FileName);
				// This dialog closes with OK only when the presenter reports that the group
				// loaded; otherwise it stays open.
				if (_presenter.LoadGroup(file))
					DialogResult = DialogResult.OK;
			}
			finally
			{
				if (fileDialog != null)
					fileDialog.Dispose();
			}
		}

		void DeviceInfoToolStripMenuItemClick(object sender, EventArgs e)
		{
			// The context menu can open while no row is selected; in that case nothing is shown.
			if (SelectedItem == null)
				return;

			using (var dialog = new DRAVEVIO.CT.WinForms.DeviceConfiguration.DeviceInformationDialog(SelectedItem.DeviceInfo))
				dialog.ShowDialog(this);
		}

		void EntryGridDoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// Rows of entryGrid are bound through dataPointLogItemBindingSource, so each row's
			// list object is read as a DataPointLogItem.
			var logItem = (DataPointLogItem)e.Row.ListObject;
			using (var dialog = new DataPointInformationDialog(logItem.DataPoint))
				dialog.ShowDialog(this);
		}

		void DeleteLogsToolStripMenuItemClick(object sender, EventArgs e)
		{
			// The presenter deletes only after the user answers Yes; any other answer leaves the
			// logs untouched.
			if (Dialogs.ShowYesNo(String.Format(Resources.DeleteLogGroupConfirmation, SelectedItem.Name), MessageBoxIcon.Exclamation) !=
				DialogResult.Yes)
				return;

			_presenter.DeleteSelectedLog();
		}

		void LogEntryInfoToolStripMenuItemClick(object sender, EventArgs e)
		{
			// No row may be active, for example in an empty grid; the handler then does nothing.
			if (entryGrid.ActiveRow == null)
				return;

			// The active row's object is read as a DataPointLogItem (the grid's binding), and its
			// DataPoint is shown in a modal dialog owned by this form.
			var entry = (DataPointLogItem)entryGrid.ActiveRow.ListObject;
			using (var dialog = new DataPointInformationDialog(entry.DataPoint))
				dialog.ShowDialog(this);
		}

		void LogGridSelectionChanged(object sender, EventArgs e)
		{
			// Runs on every selection change, including those raised while the grid is rebound, so
			// the entry grid always follows the current group.
			_presenter.BindDataPoints();
		}

		void LogGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A RowIndex of -1 means the column header was double-clicked, which must not close
			// the dialog.
			if (e.RowIndex >= 0)
				DialogResult = DialogResult.OK;
		}

		#region Dispose Members

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the context menus and binding sources created in
			// InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Forms Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogBrowserDialog));
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("DataPointLogItem", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn nameColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DataPointName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn indexColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Index", -1, null, 0, Infragistics.Win.UltraWinGrid.SortIndicator.Ascending, false);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Sample");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deviceInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.entryGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.logEntryInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.btnOk = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.btnOpenFile = new System.Windows.Forms.Button();
			this.cbMerge = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.logGrid = new System.Windows.Forms.DataGridView();
			this.panAdditionalInfo = new System.Windows.Forms.Panel();
			this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sourceDeviceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.logsCountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.logStartDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.logEndDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.logGroupInfoItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.dataPointLogItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.entryGrid)).BeginInit();
			this.contextMenuStrip2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logGroupInfoItemBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPointLogItemBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceInfoToolStripMenuItem,
            this.toolStripSeparator1,
            this.deleteLogsToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// deviceInfoToolStripMenuItem
			// 
			this.deviceInfoToolStripMenuItem.Name = "deviceInfoToolStripMenuItem";
			resources.ApplyResources(this.deviceInfoToolStripMenuItem, "deviceInfoToolStripMenuItem");
			this.deviceInfoToolStripMenuItem.Click += new System.EventHandler(this.DeviceInfoToolStripMenuItemClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// deleteLogsToolStripMenuItem
			// 
			this.deleteLogsToolStripMenuItem.Name = "deleteLogsToolStripMenuItem";
			resources.ApplyResources(this.deleteLogsToolStripMenuItem, "deleteLogsToolStripMenuItem");
			this.deleteLogsToolStripMenuItem.Click += new System.EventHandler(this.DeleteLogsToolStripMenuItemClick);
			// 
			// entryGrid
			// 
			resources.ApplyResources(this.entryGrid, "entryGrid");
			this.entryGrid.ContextMenuStrip = this.contextMenuStrip2;
			this.entryGrid.DataSource = this.dataPointLogItemBindingSource;
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.entryGrid.DisplayLayout.Appearance = appearance1;
			this.entryGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand1.CardSettings.CaptionField = "DataPointName";
			ultraGridBand1.CardView = true;
			nameColumn.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Append;
			nameColumn.Header.VisiblePosition = 0;
			nameColumn.Hidden = true;
			indexColumn.Header.VisiblePosition = 1;
			ultraGridColumn1.Header.VisiblePosition = 2;
			ultraGridBand1.Columns.AddRange(new object[] {
            nameColumn,
            indexColumn,
            ultraGridColumn1});
			this.entryGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.entryGrid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance2.BorderColor = System.Drawing.SystemColors.Window;
			this.entryGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
			appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
			this.entryGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
			this.entryGrid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance4.BackColor2 = System.Drawing.SystemColors.Control;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.entryGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
			this.entryGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.entryGrid.DisplayLayout.MaxRowScrollRegions = 1;
			this.entryGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.entryGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.entryGrid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.entryGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.entryGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.entryGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			appearance5.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.entryGrid.DisplayLayout.Override.CardAreaAppearance = appearance5;
			appearance6.TextTrimming = Infragistics.Win.TextTrimming.Word;
			this.entryGrid.DisplayLayout.Override.CellAppearance = appearance6;
			this.entryGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.entryGrid.DisplayLayout.Override.CellPadding = 0;
			resources.ApplyResources(appearance7, "appearance7");
			this.entryGrid.DisplayLayout.Override.HeaderAppearance = appearance7;
			this.entryGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.entryGrid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.entryGrid.DisplayLayout.Override.RowAlternateAppearance = appearance8;
			this.entryGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.entryGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
			this.entryGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.entryGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.entryGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.entryGrid.Name = "entryGrid";
			this.entryGrid.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.entryGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.EntryGridDoubleClickRow);
			// 
			// contextMenuStrip2
			// 
			this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.logEntryInfoToolStripMenuItem});
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
			// 
			// logEntryInfoToolStripMenuItem
			// 
			this.logEntryInfoToolStripMenuItem.Name = "logEntryInfoToolStripMenuItem";
			resources.ApplyResources(this.logEntryInfoToolStripMenuItem, "logEntryInfoToolStripMenuItem");
			this.logEntryInfoToolStripMenuItem.Click += new System.EventHandler(this.LogEntryInfoToolStripMenuItemClick);
			// 
			// ultraLabel1
			// 
			resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
			this.ultraLabel1.Name = "ultraLabel1";
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// btnOpenFile
			// 
			resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.UseVisualStyleBackColor = true;
			this.btnOpenFile.Click += new System.EventHandler(this.BtnOpenFileClick);
			// 
			// cbMerge
			// 
			resources.ApplyResources(this.cbMerge, "cbMerge");
			this.cbMerge.Name = "cbMerge";
			this.cbMerge.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panAdditionalInfo);
			this.panel1.Controls.Add(this.entryGrid);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// logGrid
			// 
			this.logGrid.AllowUserToAddRows = false;
			this.logGrid.AllowUserToDeleteRows = false;
			this.logGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			this.logGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.logGrid, "logGrid");
			this.logGrid.AutoGenerateColumns = false;
			this.logGrid.BackgroundColor = System.Drawing.Color.White;
			this.logGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.logGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.logGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameDataGridViewTextBoxColumn,
            this.sourceDeviceDataGridViewTextBoxColumn,
            this.logsCountDataGridViewTextBoxColumn,
            this.logStartDataGridViewTextBoxColumn,
            this.logEndDataGridViewTextBoxColumn});
			this.logGrid.ContextMenuStrip = this.contextMenuStrip1;
			this.logGrid.DataSource = this.logGroupInfoItemBindingSource;
			this.logGrid.GridColor = System.Drawing.Color.Black;
			this.logGrid.MultiSelect = false;
			this.logGrid.Name = "logGrid";
			this.logGrid.RowHeadersVisible = false;
			this.logGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.logGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LogGridCellDoubleClick);
			this.logGrid.SelectionChanged += new System.EventHandler(this.LogGridSelectionChanged);
			// 
			// panAdditionalInfo
			// 
			resources.ApplyResources(this.panAdditionalInfo, "panAdditionalInfo");
			this.panAdditionalInfo.Name = "panAdditionalInfo";
			// 
			// nameDataGridViewTextBoxColumn
			// 
			this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
			resources.ApplyResources(this.nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
			this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
			this.nameDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// sourceDeviceDataGridViewTextBoxColumn
			// 
			this.sourceDeviceDataGridViewTextBoxColumn.DataPropertyName = "SourceDevice";
			resources.ApplyResources(this.sourceDeviceDataGridViewTextBoxColumn, "sourceDeviceDataGridViewTextBoxColumn");
			this.sourceDeviceDataGridViewTextBoxColumn.Name = "sourceDeviceDataGridViewTextBoxColumn";
			this.sourceDeviceDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// logsCountDataGridViewTextBoxColumn
			// 
			this.logsCountDataGridViewTextBoxColumn.DataPropertyName = "LogsCount";
			resources.ApplyResources(this.logsCountDataGridViewTextBoxColumn, "logsCountDataGridViewTextBoxColumn");
			this.logsCountDataGridViewTextBoxColumn.Name = "logsCountDataGridViewTextBoxColumn";
			this.logsCountDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// logStartDataGridViewTextBoxColumn
			// 
			this.logStartDataGridViewTextBoxColumn.DataPropertyName = "LogStart";
			resources.ApplyResources(this.logStartDataGridViewTextBoxColumn, "logStartDataGridViewTextBoxColumn");
			this.logStartDataGridViewTextBoxColumn.Name = "logStartDataGridViewTextBoxColumn";
			this.logStartDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// logEndDataGridViewTextBoxColumn
			// 
			this.logEndDataGridViewTextBoxColumn.DataPropertyName = "LogEnd";
			resources.ApplyResources(this.logEndDataGridViewTextBoxColumn, "logEndDataGridViewTextBoxColumn");
			this.logEndDataGridViewTextBoxColumn.Name = "logEndDataGridViewTextBoxColumn";
			this.logEndDataGridViewTextBoxColumn.ReadOnly = true;
			// 
			// logGroupInfoItemBindingSource
			// 
			this.logGroupInfoItemBindingSource.DataSource = typeof(RENLEZA.Win.UI.TouchPanel.Modules.Trending.GridLogItem.LogGroupInfoItem);
			// 
			// dataPointLogItemBindingSource
			// 
			this.dataPointLogItemBindingSource.DataSource = typeof(RENLEZA.Win.UI.TouchPanel.Modules.Trending.GridLogItem.DataPointLogItem);
			// 
			// LogBrowserDialog
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.logGrid);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.cbMerge);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnOpenFile);
			this.Controls.Add(this.ultraLabel1);
			this.Name = "LogBrowserDialog";
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.entryGrid)).EndInit();
			this.contextMenuStrip2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.logGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logGroupInfoItemBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataPointLogItemBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The grid presenting the log entries of the selected group.
		/// </summary>
		protected UltraGrid entryGrid;

		/// <summary>
		/// Just label.
		/// </summary>
		protected Infragistics.Win.Misc.UltraLabel ultraLabel1;

		/// <summary>
		/// Context menu of logGrid, holding the device info and delete commands.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

		private System.Windows.Forms.ToolStripMenuItem deviceInfoToolStripMenuItem;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

		private System.Windows.Forms.ToolStripMenuItem deleteLogsToolStripMenuItem;

		/// <summary>
		/// Context menu of entryGrid, holding the single data point info command.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;

		private System.Windows.Forms.ToolStripMenuItem logEntryInfoToolStripMenuItem;

		private System.Windows.Forms.Button btnOpenFile;

		/// <summary>
		/// Read by Merge and shown or hidden through CanMerge.
		/// </summary>
		private System.Windows.Forms.CheckBox cbMerge;

		/// <summary>
		/// AcceptButton of the form with DialogResult OK; the presenter enables it through
		/// OkButtonEnabled.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton btnOk;

		/// <summary>
		/// CancelButton of the form, so Escape also closes the dialog with Cancel.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton btnCancel;

		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// The log grid.
		/// </summary>
		protected System.Windows.Forms.DataGridView logGrid;

		/// <summary>
		/// Item type is DataPointLogItem; it is exposed as DataPointItemSource so the presenter can
		/// fill it.
		/// </summary>
		private System.Windows.Forms.BindingSource dataPointLogItemBindingSource;

		private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn sourceDeviceDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn logsCountDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn logStartDataGridViewTextBoxColumn;

		private System.Windows.Forms.DataGridViewTextBoxColumn logEndDataGridViewTextBoxColumn;

		/// <summary>
		/// Item type is LogGroupInfoItem; it is exposed as LogGroupItemsSource and feeds logGrid
		/// and SelectedItem.
		/// </summary>
		private System.Windows.Forms.BindingSource logGroupInfoItemBindingSource;

		/// <summary>
		/// The additional info panel.
		/// </summary>
		protected System.Windows.Forms.Panel panAdditionalInfo;

		#endregion

		#region Implementation of ILogBrowserDialog

		/// <summary>
		/// Explicit interface member; it shows the form modally with no owner and returns how it
		/// was closed.
		/// </summary>
		DialogResult ILogBrowserDialog.ShowDialog()
		{
			return ShowDialog();
		}

		#endregion
	}
}
