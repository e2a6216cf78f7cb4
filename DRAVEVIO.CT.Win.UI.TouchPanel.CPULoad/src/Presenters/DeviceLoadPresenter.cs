using System;
using System.Collections.Generic;
using System.Data;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Devices.Services.DeviceLoad;
using RENLEZA.Framework.Plugins.UI;

namespace DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad.Presenters
{
    /// <summary>
    /// Load presenter mvp implementation
    /// </summary>
    public class DeviceLoadPresenter : DeviceLoadPresenterBase
    {
        #region data fields

        private const string TaskColumnName = "Label";
        private const string DefaultCoreName = "Core 0";
        private const string CoreColumnName = "Core Name";
        private const string LoadValueColumnName = "Load Value";
        private const float MinLoadToDisplay = 0.01f;
        private static bool _autoRefreshEnabled = false;

        private DataTable _loadData;
        private DataTable _summaryData;
        private IList<CoreLoadItem> _coreLoadItems;
        private LoadItemCollection _loadItems = new LoadItemCollection();
        #endregion

        #region constructor

        public DeviceLoadPresenter(IDeviceManager deviceManager)
        {
            if (deviceManager == null)
            {
                throw new ArgumentNullException("deviceManager");
            }

            DeviceManager = deviceManager;
            IsActive = false;
            _loadData = new DataTable();
            CreateEmptyData();
        }

        #endregion

        #region properties

        public ICPULoadView View { get; set; }

        protected IDeviceLoadProvider Service;

        protected readonly IDeviceManager DeviceManager;

        public bool IsActive { get; private set; }

        #endregion

        #region public methods

        /// <summary>
        /// Called when the view is about to be shown 
        /// e.g. at initialisation or when the view becomes visible again
        /// </summary>
        public void ActivatePresenter()
        {
            IsActive = true;

            Service = DeviceManager.ServiceProvider.GetDeviceService<IDeviceLoadProvider>();
            View.Presenter = this;

            View.AutoRefreshEnabled = _autoRefreshEnabled;
            Service.DeviceLoadAvailable += DeviceLoadAvailable;

            // Initial read of the snapshot when auto refresh is disabled or an offline controller is used
            if (!_autoRefreshEnabled || DeviceManager.IsOfflineController)
            {
                Service.ReadSnapshotAsync();
            }

            BindData();
        }

        /// <summary>
        /// Called when the view is about to be hidden, 
        /// unregisters from the service and unbinds the data
        /// </summary>
        public void DeactivatePresenter()
        {
            if (Service != null)
            {
                Service.DeviceLoadAvailable -= DeviceLoadAvailable;
            }

            IsActive = false;
            if (Service != null)
            {
                ((IDisposable)Service).Dispose();
            }

            UnBindData();

            _autoRefreshEnabled = View.AutoRefreshEnabled;
            View.AutoRefreshEnabled = false;
            View.Presenter = null;
        }

        /// <summary>
        /// Bind Data, i.e view is activated
        /// </summary>
        private void BindData()
        {
            View.LoadDataSource = _loadData;
            View.BasicLoadDataSource = _summaryData;
            View.GridSource = _loadItems;
            View.BindDataToChart();
        }

        /// <summary>
        /// Unbind, i.e. analysis view is deactivated
        /// </summary>
        private void UnBindData()
        {
            View.UnbindDataFromChart();
        }

        public void UpdateUI()
        {
            Execute();
        }

        public void Trigger()
        {
            Service.TriggerLoadMeasurementAsync();
        }

        public void Refresh()
        {
            if (IsActive)
            {
                ReadSnapshot();
            }
        }

        /// <summary>
        /// Reads the snapshot
        /// </summary>
        private void ReadSnapshot()
        {
            Service.ReadSnapshotAsync();
        }

        /// <summary>
        /// Updates the table after retrieving snapshot
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args holding the device load snapshot.</param>
        private void DeviceLoadAvailable(object sender, DeviceLoadEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            SnapshotRetrived(e.Entries);
        }

        protected virtual void SnapshotRetrived(DeviceLoadSnapshot deviceLoadSnapshot)
        {
            _loadItems = deviceLoadSnapshot.LoadItems;
            _coreLoadItems = deviceLoadSnapshot.CoreLoadItems;
            if (_loadItems.Count > 0)
            {
                FillDataTable();
            } 
            else 
            {
                CreateEmptyData();
            }

            UnBindData();
            BindData();
            View.SetSnapshotTimestamp(deviceLoadSnapshot.Timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }

        /// <summary>
        /// Creates an empty data sets if there is no CPU load data available
        /// </summary>
        private void CreateEmptyData()
        {
            _loadData = new DataTable();
            _loadData.Columns.Add(TaskColumnName, typeof(string));
            _loadData.Columns.Add(DefaultCoreName, typeof(float));

            DataRow dr = _loadData.NewRow();
            dr[TaskColumnName] = Properties.Resources.MinorTasksSummaryLabel;
            dr[DefaultCoreName] = 0f;
            _loadData.Rows.Add(dr);

            _summaryData = new DataTable();
            _summaryData.Columns.Add(CoreColumnName, typeof(string));
            _summaryData.Columns.Add(LoadValueColumnName, typeof(float));

            DataRow row = _summaryData.NewRow();
            row[CoreColumnName] = DefaultCoreName;
            row[LoadValueColumnName] = 0f;
            _summaryData.Rows.Add(row);
        }

        /// <summary>
        /// Fills the datatable with the load data
        /// </summary>
        private void FillDataTable()
        {
            PrepareDataTables();
            var coreToLoadValue = CreateCoreToSummaryLoadValueMap();
            var minorTaskRow = _loadData.NewRow();
            minorTaskRow[TaskColumnName] = Properties.Resources.MinorTasksSummaryLabel;
            
            foreach (var loadItem in _coreLoadItems)
            {
                CreateAndAddLoadRow(loadItem, minorTaskRow);
                foreach(var itemLoad in loadItem.CoreItemsLoad)
                {
                    coreToLoadValue[itemLoad.CoreName] += itemLoad.ItemLoad;
                }
            }
          
            _loadData.Rows.InsertAt(minorTaskRow, 0);
            InsertSummaryLoadToTable(coreToLoadValue);
        }

        /// <summary>
        /// Inserts the summary load to the summary table
        /// </summary>
        /// <param name="coreToLoadValue">Dictionary with the total load value per core</param>
        private void InsertSummaryLoadToTable(Dictionary<string, float> coreToLoadValue)
        {
            _summaryData.Rows.Clear();
            DataRow row;
            foreach (var summaryCore in coreToLoadValue.Keys)
            {
                row = _summaryData.NewRow();
                row[CoreColumnName] = summaryCore;
                row[LoadValueColumnName] = coreToLoadValue[summaryCore];
                _summaryData.Rows.Add(row);
            }
        }

        /// <summary>
        /// Creates and populates the dictionary for summary data mapping the core name with the empty total load value
        /// </summary>
        /// <returns>Dictionary with the core name and total load value</returns>
        private Dictionary<string, float> CreateCoreToSummaryLoadValueMap()
        {
            Dictionary<string, float> coreToLoadValue = new Dictionary<string, float>();
            if (_coreLoadItems.Count > 0)
            {
                var firstLoadItemWithCores = _coreLoadItems[0];
                foreach (var itemLoad in firstLoadItemWithCores.CoreItemsLoad)
                {
                    coreToLoadValue[itemLoad.CoreName] = 0;
                }
            }
            else
            {
                coreToLoadValue[DefaultCoreName] = 0;
            }
            return coreToLoadValue;
        }

        /// <summary>
        /// Creates and add a row containing the core load information to the load datatable
        /// </summary>
        /// <param name="loadItem">Item wih the load information</param>
        /// <param name="minorTaskRow">row with minor task load information</param>
        private void CreateAndAddLoadRow(CoreLoadItem loadItem, DataRow minorTaskRow)
        {
            bool areMinorTaskRow = true;
            DataRow row = _loadData.NewRow();
            row[TaskColumnName] = loadItem.Name;

            foreach (var item in loadItem.CoreItemsLoad)
            {
                if (item.ItemLoad > MinLoadToDisplay)
                {
                    row[item.CoreName] = item.ItemLoad;
                    areMinorTaskRow = false;
                }
                else if(minorTaskRow[item.CoreName] == DBNull.Value)
                {
                    minorTaskRow[item.CoreName] = item.ItemLoad;
                }
                else
                {
                    minorTaskRow[item.CoreName] = (float) minorTaskRow[item.CoreName] + item.ItemLoad;
                }
            }

            if(!areMinorTaskRow)
            {
                _loadData.Rows.Add(row);
            }
        }

        /// <summary>
        /// Initialize and prepares the data tables with the necessary columns to be filled
        /// </summary>
        private void PrepareDataTables()
        {
            _loadData = new DataTable();
            _loadData.Columns.Add(TaskColumnName, typeof(string));

            if (_coreLoadItems.Count > 0)
            {
                var firstLoadItemWithCores = _coreLoadItems[0];
                foreach (var of in firstLoadItemWithCores.CoreItemsLoad)
                {
                    _loadData.Columns.Add(of.CoreName, typeof(float));
                }
            }
        }

        /// <summary>
        /// Sets whether autorefresh is enabled or not on the view. This method have been declared to being 
        /// able to mock the results on the unit test.
        /// </summary>
        /// <param name="autoRefreshEnabled">true if autorefresh is enabled, false otherwise.</param>
        public void ChangeAutorefreshStatus(bool autoRefreshEnabled)
        {
            View.AutoRefreshEnabled = autoRefreshEnabled;
        }

        public void DurationValueChanged(string value)
        {
            View.DurationValueValid = WriteSamplingAsync(Service.WriteSamplingDurationAsync, value);
        }

        public void IntervalValueChanged(string value)
        {
            View.IntervalValueValid = WriteSamplingAsync(Service.WriteSamplingIntervalAsync, value);
        }

        /// <summary>
        /// Writes the sampling value, i.e. converts the given string to an integer and passes it
        /// to the given asynchronous write method.
        /// </summary>
        /// <param name="writeSamplingAsync">The async write method to pass the integer value</param>
        /// <param name="value">The value to write</param>
        /// <returns>
        /// true if valid value
        /// </returns>
        private static bool WriteSamplingAsync(Action<int> writeSamplingAsync, string value)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            try
            {
                writeSamplingAsync(Convert.ToInt32(value, format));
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
