/*
 * Shows one grid row per log entry of the assigned ILogGroupInfo and fills each row with that
 * signal's value at two cursor times. Assigning LogInfo rebuilds the rows and the group menu, but
 * rows only reach the grid once InitControl has created the grid handler, which it does only
 * outside design mode. SetValueTimestamps starts the update timer. Each tick looks up the closest
 * samples on a pool thread while holding a lock on the log entries, then passes them back to the
 * UI thread, where UpdateLegend writes them into the rows. The context menu and the number keys
 * act on the selected rows: they show or hide entries, change their group, or open the information
 * and signal configuration dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RENLEZA.Core.Log;
using RENLEZA.Util.Logs;
using RENLEZA.Core.Platform;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Util.Logs.ScalingGroups;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Modules.Trending.Util;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Core.Platform.Util;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    public partial class TrendLegend : CTUserControl
    {
        /// <summary>
        /// Rebuilt on every LogInfo assignment; FillDictionary and UpdateLegend walk it under the
        /// log entries lock.
        /// </summary>
        private readonly BindingList<TrendLegendItem> _items = new BindingList<TrendLegendItem>();
        private ILogGroupInfo _logInfo;
        private BoundGridHandler<TrendLegendItem> _gridHandler;
        /// <summary>
        /// The two cursor times; if either is null, no values are looked up.
        /// </summary>
        private DateTime? _valueTimestamp;
        private DateTime? _value2Timestamp;
        private TrendConfiguration _configuration;

        /// <summary>
        /// Null until a configuration is assigned, in which case ApplyLegendConfiguration leaves
        /// the grid untouched.
        /// </summary>
        private XLegendSettings LegendSettings
        {
            get { return _configuration != null ? _configuration.LegendSettings : null; }
        }

        public TrendLegend()
        {
            InitializeComponent();
            _items = new BindingList<TrendLegendItem>();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TrendConfiguration TrendConfiguration
        {
            get { return _configuration; }
            set
            {
                // Assigning a configuration immediately reapplies the group column visibility and
                // its menu check mark.
                _configuration = value;
                ApplyLegendConfiguration();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ILogGroupInfo LogInfo
        {
            get { return _logInfo; }
            set
            {
                // Null is rejected, so the rest of the setter and RefreshLegend can always
                // dereference _logInfo once it has been set.
                if (value == null)
                    throw new ArgumentNullException("value");
                _logInfo = value;
                // When the data collection and the entry list differ in size, for example 5
                // entries but 4 data series, Refresh is requested before rows are built from the
                // entries.
                if (_logInfo.Data != null && _logInfo.Data.Count != _logInfo.LogEntries.Count)
                    _logInfo.Refresh();

                // Rows are rebuilt only after InitControl has created the handler; before that,
                // only the group menu is rebuilt.
                if (_gridHandler != null)
                {
                    foreach (var item in _items)
                        item.Unbind();

                    try
                    {
                        // Notifications are suspended so that clearing and adding N items raises
                        // no per-item events; the finally block then sends one reset, even if
                        // building an item throws.
                        _items.RaiseListChangedEvents = false;
                        _items.Clear();
                        // Each row starts assigned to the virtual group that holds the entry's log
                        // index.
                        foreach (var item in _logInfo.LogEntries.Select(le =>
                            new TrendLegendItem(le) { AssignedTo = _logInfo.VirtualGroups.GetByLogIndex(le.Index) }))
                            _items.Add(item);
                    }
                    finally
                    {
                        _items.RaiseListChangedEvents = true;
                        _items.ResetBindings();
                    }

                    _gridHandler.BindItems(_items, true);
                }

                // Rebuilt every time because the set of virtual groups may have changed along with
                // the log.
                InitUserGroupMenu();
                // Selecting the first row gives the context menu an active item to work on.
                if (_logInfo.LogEntries.Count > 0 && _gridHandler != null)
                    _gridHandler.SelectIndex(0);
            }
        }
        public IDataPointFormatter DataPointFormatter { get; set; }

        private UltraGridColumn GroupColumn { get { return legendGrid.DisplayLayout.Bands[0].Columns["GroupName"]; } }

        protected override void InitControl()
        {
            base.InitControl();

            if (IsDesignMode)
                return;

            _gridHandler = new BoundGridHandler<TrendLegendItem>(legendGrid);
        }

        private void LegendGridInitializeRow(object sender, InitializeRowEventArgs e)
        {
            var item = (TrendLegendItem)e.Row.ListObject;

            if (item == null)
                return;

            // The index cell takes the channel colour of the entry's log index, or gray while the
            // entry is disabled.
            e.Row.Cells["Index"].Appearance.ForeColor = item.IsEnabled ? ChannelColors.GetColor(item.Entry.Index) : Color.Gray;
        }

        public void SetValueTimestamps(DateTime? valueTimestamp, DateTime? value2Timestamp)
        {
            _valueTimestamp = valueTimestamp;
            _value2Timestamp = value2Timestamp;
            // Stopping a running timer keeps the current values and, when re-enabled below,
            // restarts its interval, so rapid cursor moves postpone the lookup until they settle.
            // Values are cleared only when no lookup was pending.
            if (updateTimer.Enabled)
                updateTimer.Enabled = false;
            else
                ClearValueColumns();

            if (valueTimestamp == null || value2Timestamp == null)
                return;
            updateTimer.Enabled = true;
        }

        public int MinLegendHeight { get { return 92; } }
        public int MinLegendWidth { get { return 100; } }

        /// <summary>
        /// Height is the padding plus the header plus rows at the first row's height, capped at
        /// 480. For example, a header of 20 and 10 rows of 18 gives 8+20+180=208, while 40 rows
        /// would give 748 and is capped. The width is always 140.
        /// </summary>
        public Size GetOptimizedLegendSize()
        {
            //Start with spacing at top and bottom
            var height = 8; 
            //Get header height
            height += legendGrid.DisplayLayout.Bands[0].Header.Height;
            //Get rows
            if (legendGrid.Rows.Count > 0)
            {
                height += legendGrid.Rows[0].Height * legendGrid.Rows.Count;
                //Limit height of legend to avoid a huge legend with many signals
                height = Math.Min(480, height);
            }
            else
            {
                height += 40; //Fallback height when there are no rows
            }
            return new Size(140, height);
        }

        public void RefreshLegend()
        {
            // Called from the pool thread in the tick's error path, so the rebuild is marshalled
            // onto the UI thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(RefreshLegend));
                return;
            }

            // Reassigning the same log reruns the setter, which rebuilds the rows and the menu;
            // this needs LogInfo to have been set, because the setter throws on null.
            LogInfo = _logInfo;
        }

        private void ClearValueColumns()
        {
            foreach (var item in _items)
                item.ClearValues();
        }

        private void UpdateTimerTick(object sender, EventArgs e)
        {
            // Stopped so that each SetValueTimestamps call produces at most one lookup.
            updateTimer.Enabled = false;
            ThreadPool.QueueUserWorkItem(state =>
            {
                // Copied to locals so both lookups use one consistent pair even if
                // SetValueTimestamps changes the fields meanwhile.
                var valueTimestamp = _valueTimestamp;
                var value2Timestamp = _value2Timestamp;

                if (!valueTimestamp.HasValue || !value2Timestamp.HasValue)
                    return;

                var valueDictionary = new Dictionary<string, IDataPointValueItem>();
                var value2Dictionary = new Dictionary<string, IDataPointValueItem>();

                var exceptionOcured = false;
                try
                {
                    // Taking the same lock as UpdateLegend keeps the lookups and the row writes
                    // from interleaving.
                    lock (_logInfo.LogEntries)
                    {
                        FillDictionary(valueDictionary, valueTimestamp.Value);
                        FillDictionary(value2Dictionary, value2Timestamp.Value);
                    }
                }
                catch (Exception ex)
                {
                    exceptionOcured = true;
                    CTLog.Instance.Log("Trendlegend->RunValueUpdate: " + ex);
                }

                // On failure no values are shown for this tick; the data is refreshed if present
                // and the whole legend is rebuilt instead.
                if (exceptionOcured)
                {
                    if (_logInfo.Data != null)
                        _logInfo.Refresh();
                    RefreshLegend();
                    return;
                }

                // Invoke blocks this pool thread until UpdateLegend has finished on the UI thread.
                if (_gridHandler != null)
                {
                    try
                    {
                        Invoke(new Action<Dictionary<string, IDataPointValueItem>,
                            Dictionary<string, IDataPointValueItem>>
                            (UpdateLegend), valueDictionary, value2Dictionary);
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    catch (InvalidOperationException)
                    {
                        if (!IsDisposed && IsHandleCreated)
                            throw;
                    }
                }
            });
        }

        /// <summary>
        /// Keyed by data point name, so the first row with a given name decides the value and every
        /// row sharing that name later shows it. A row with no series or no closest match gets no
        /// entry.
        /// </summary>
        private void FillDictionary(Dictionary<string, IDataPointValueItem> dict, DateTime timestamp)
        {
            foreach (var item in _items)
            {
                if (dict.ContainsKey(item.DataPointName))
                    continue;
                var log = _logInfo.Data[item.Entry.Index];
                if (log == null)
                    continue;
                var value = log.GetClosestMatch(timestamp);
                if (value != null)
                    dict.Add(item.DataPointName, value);
            }
        }

        private void UpdateLegend(Dictionary<string, IDataPointValueItem> valueDictionary,
            Dictionary<string, IDataPointValueItem> value2Dictionary)
        {
            IDataPointValueItem value;
            IDataPointValueItem value2;

            lock (_logInfo.LogEntries)
            {
                foreach (var item in _items)
                {
                    // A row changes only when both cursor times produced a match; otherwise it
                    // keeps its previous values.
                    if (valueDictionary.TryGetValue(item.DataPointName, out value)
                    && value2Dictionary.TryGetValue(item.DataPointName, out value2))
                        item.SetValues(item.Entry.DataPoint, value, value2, DataPointFormatter);
                }
            }
        }

        private void ShowDataPointInfo()
        {
            var item = _gridHandler.ActiveItem;
            if (item == null)
                return;

            using (var dialog = new DataPointInformationDialog(item.Entry.DataPoint))
            {
                // The dialog shows the first cursor value only when the row currently has one.
                if (!string.IsNullOrEmpty(item.Value))
                    dialog.SetDisplayedValue(item.Value);
                dialog.ShowDialog();
            }
        }

        private void SetEntriesEnabled(bool enabled)
        {
            // Applies to every selected row, not just the active one.
            var selectedItems = _gridHandler.SelectedItems;

            foreach (var item in selectedItems)
                item.Entry.Enabled = enabled;
        }

        private void ConfigureBits()
        {
            var item = _gridHandler.ActiveItem;

            if (item == null)
                return;

            var configuration = TrendConfiguration.GetOrCreateSignalConfiguration(item.Entry, true);

            using (var dialog = new SignalConfigurationDialog(configuration))
            {
                // The configuration is modified only when the dialog returns OK; Cancel leaves it
                // as it was.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                configuration.BitConfigurations = dialog.BitConfigurations;
                configuration.DisplayedName = dialog.DisplayedName;
            }
        }

        /// <summary>
        /// Replaces every drop-down item, including any added by the designer, with a detach item
        /// followed by one item per group. Each group is captioned with its Index + 1, so group 0
        /// appears as 1, matching the number keys.
        /// </summary>
        private void InitUserGroupMenu()
        {
            var groups = _logInfo.VirtualGroups;

            //Clear out old source
            customGroupsToolStripMenuItem.DropDownItems.Clear();

            //Add detachment from group
            var detachItem = new ToolStripMenuItem(Win.UI.TouchPanel.Modules.Trending.Properties.Resources.GroupDetachmentMenuCaption) { Name = Win.UI.TouchPanel.Modules.Trending.Properties.Resources.GroupDetachmentMenuCaption };
            // The detach item carries no Tag, so its click passes null to ChangeAssignment and the
            // check mark logic compares null against AssignedTo.
            detachItem.Click += CustomGroupToolStripMenuItemClick;
            customGroupsToolStripMenuItem.DropDownItems.Add(detachItem);

            //Add groups
            foreach (var group in groups)
            {
                var name = String.Format(Win.UI.TouchPanel.Modules.Trending.Properties.Resources.GroupAssignmentMenuCaption, group.Index + 1);
                var item = new ToolStripMenuItem(name) {Name = name, Tag = group};
                item.Click += CustomGroupToolStripMenuItemClick;
                customGroupsToolStripMenuItem.DropDownItems.Add(item);
            }
        }

        private void UpdateCheckedGroups(Func<VirtualLogGroup, bool> groupSelector)
        {
            foreach (ToolStripMenuItem item in customGroupsToolStripMenuItem.DropDownItems)
            {
                // Because the detach item's Tag is null, it becomes checked when the single
                // selected row has no group.
                item.Checked = groupSelector((VirtualLogGroup) item.Tag);
            }
        }

        private void ApplyLegendConfiguration()
        {
            if (LegendSettings == null)
                return;
            GroupColumn.Hidden = !LegendSettings.ShowGroupName;
            showGroupColumnToolStripMenuItem.Checked = LegendSettings.ShowGroupName;
        }

        private void ContextMenuStrip1Opening(object sender, CancelEventArgs e)
        {
            // With no data loaded, the whole menu is disabled rather than hidden.
            if (LogInfo.Data == null || _logInfo.Data.Count == 0)
            {
                contextMenuStrip1.Enabled = false;
                return;
            }

            contextMenuStrip1.Enabled = true;

            var item = _gridHandler.ActiveItem;

            // Without an active row, the first row is activated so the menu always has a target.
            if (item == null)
            {
                _gridHandler.SelectIndex(0);
                item = _gridHandler.ActiveItem;
            }

            _gridHandler.Select(item);
            // Check marks appear only when exactly one row is selected; with several rows
            // selected, every item is unchecked.
            UpdateCheckedGroups(group => _gridHandler.SelectedIndices.Count == 1 && @group == item.AssignedTo);
        }

        private void CustomGroupToolStripMenuItemClick(object sender, EventArgs e)
        {
            foreach (var item in _gridHandler.SelectedItems)
                item.ChangeAssignment((VirtualLogGroup)((ToolStripMenuItem)sender).Tag);
        }

        private void DataPointInformationToolStripMenuItemClick(object sender, EventArgs e)
        {
            ShowDataPointInfo();
        }

        private void ShowGroupColumnToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The new setting is the inverse of the current check mark, and
            // ApplyLegendConfiguration then updates both the column and the mark.
            if (LegendSettings == null)
                return;
            LegendSettings.ShowGroupName = !showGroupColumnToolStripMenuItem.Checked;
            ApplyLegendConfiguration();
        }

        private void ShowOnChartToolStripMenuItemClick(object sender, EventArgs e)
        {
            SetEntriesEnabled(true);
        }

        private void HideOnChartToolStripMenuItemClick(object sender, EventArgs e)
        {
            SetEntriesEnabled(false);
        }

        private void ConfigureVisibleBitsToolStripMenuItemClick(object sender, EventArgs e)
        {
            ConfigureBits();
        }

        private void legendGrid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar >= '1' && e.KeyChar <= '9')
            {
                // Keys 1 to 9 map to group indices 0 to 8; for example, pressing 3 looks up the
                // group with Index 2. Groups beyond index 8 cannot be reached from the keyboard.
                var index = e.KeyChar - '1';
                var group = _logInfo.VirtualGroups.FirstOrDefault(g => g.Index == index);
                //Only allow if selected group exists
                if (group == null)
                    return;

                foreach (var item in _gridHandler.SelectedItems)
                    item.ChangeAssignment(group);
            }
        }
    }
}
