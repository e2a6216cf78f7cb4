/*
 * Drives the log browser dialog. The constructor binds two sortable lists to the view's sources
 * and embeds an extra info control. BindItems fills the group list, and every list change
 * re-evaluates the OK and Delete buttons. BindDataPoints shows the entries of the view's selected
 * group. LoadGroup reads a group file into the view. DeleteSelectedLog removes the group's files
 * from disk and drops its row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENLEZA.Framework.Plugins.ComponentModel;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending.UI.LogBrowserDialog;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.GridLogItem;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.ViewInterfaces;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending.Presenters
{
    internal class LogBrowserPresenter
    {
        private readonly ILogBrowserDialogInternal _view;

        private readonly SortableBindingList<LogGroupInfoItem> _items = new SortableBindingList<LogGroupInfoItem>();

        private readonly SortableBindingList<DataPointLogItem> _dataPointsItems = new SortableBindingList<DataPointLogItem>();

        private readonly ILogGroupInfoPresenter _logInfoControlPresenter;

        /// <summary>
        /// Throws if the provider, or the control pair it returns, is null; the view argument is
        /// not checked.
        /// </summary>
        internal LogBrowserPresenter(ILogBrowserDialogInternal view, ILogInfoControlProvider logInfoControlProvider)
        {
            if (logInfoControlProvider == null)
            {
                throw new ArgumentNullException("logInfoControlProvider");
            }
            _view = view;
            _view.LogGroupItemsSource.DataSource = _items;
            _view.DataPointItemSource.DataSource = _dataPointsItems;
            _items.ListChanged += ItemsListChanged;
            var controlAndProvider = logInfoControlProvider.GetControl();
            if (controlAndProvider == null)
            {
                throw new ArgumentNullException("controlAndProvider");
            }
            _view.AddControlWithAdditionalInfo(controlAndProvider.Control);
            _logInfoControlPresenter = controlAndProvider.Presenter;
        }

        private void ItemsListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            UpdateButtons();
        }

        internal void BindItems(IEnumerable<LogGroupInfo> groupInfos)
        {
            if (groupInfos == null)
            {
                throw new ArgumentNullException("groupInfos");
            }

            _items.Clear();

            var infoItems = groupInfos.Select(item => new LogGroupInfoItem(item));
            // Clear above still raises a reset, so the buttons switch off at once. Events are then
            // suppressed during the bulk add, and the finally block restores them and raises a
            // single reset even if enumeration throws.
            _items.RaiseListChangedEvents = false;
            try
            {
                foreach (var infoItem in infoItems)
                {
                    _items.Add(infoItem);
                }
            }
            finally
            {
                _items.RaiseListChangedEvents = true;
                _items.ResetBindings();
            }
        }

        private void UpdateButtons()
        {
            // Both buttons depend only on whether any group is listed, not on whether one is
            // selected.
            var haveItems = _items.Count > 0;
            _view.OkButtonEnabled = haveItems;
            _view.DeleteButtonEnabled = haveItems;
        }

        internal bool LoadGroup(FileInfo fileInfo)
        {
            try
            {
                // On success the parsed group becomes the view's loaded group. Any exception is
                // shown in an error dialog with the file path and the exception text, and false is
                // returned.
                _view.LoadedGroup = LogDeserializer.ReadLogGroupInfo(fileInfo);
                return true;
            }
            catch (Exception ex)
            {
                Dialogs.ShowError(string.Format(Resources.LogGroupFileOpenError, fileInfo.FullName, ex));
                return false;
            }
        }

        public void DeleteSelectedLog()
        {
            var toDelete = _view.SelectedItem;
            toDelete.GroupFile.Delete();

            // Rows are matched by reference against the wrapped group.
            var item = _items.SingleOrDefault(log => log.GroupInfo == toDelete);
            if (item != null)
            {
                _items.Remove(item);
            }

            // Each entry's log file is deleted, along with the remarks and formatting files beside
            // the group file. The folder is also removed once it is empty and named after the
            // group. A group with no entries leaves all of these in place.
            foreach (var file in toDelete.LogEntries)
            {
                file.LogFile.Delete();
                var group=new FileInfo(Path.Combine(toDelete.GroupFile.Directory.FullName, "remarks.txt"));       
                group.Delete();
                var oscFolder =new FileInfo(Path.Combine(toDelete.GroupFile.Directory.FullName, "Formatting.xml"));
                oscFolder.Delete();
                var directoryInfo = toDelete.GroupFile.Directory;
                if (directoryInfo.Name == toDelete.Name)
                {
                    if (Core.Util.FileUtil.IsEmptyFolder(directoryInfo.FullName, true))
                    {
                        directoryInfo.Delete(false);
                    }
                }
            }
        }

        internal void BindDataPoints()
        {
            // The data point list is cleared first, so with no selection the grid stays empty and
            // the info control is not refreshed.
            _dataPointsItems.Clear();
            if (_view.SelectedItem == null)
            {
                return;
            }
            _logInfoControlPresenter.Refresh(_view.SelectedItem);
            var dataPointItems = _view.SelectedItem.LogEntries.Select(logEntry => new DataPointLogItem(logEntry));
            foreach (var dataPointItem in dataPointItems)
            { _dataPointsItems.Add(dataPointItem); }
        }
    }
}
