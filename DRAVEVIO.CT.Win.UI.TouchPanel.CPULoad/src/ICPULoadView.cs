/*
 * Declares the view the load presenter drives: it receives the presenter, chart tables and grid
 * items, plus auto-refresh and input-validity flags.
 */
using System.Data;
using DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad.Presenters;
using RENLEZA.Devices.Services.DeviceLoad;

namespace DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad
{
    /// <summary>
    /// Base interface for all load view.
    /// </summary>
    public interface ICPULoadView
    {
        DeviceLoadPresenter Presenter { set; }

        bool AutoRefreshEnabled { get; set; }

        bool IntervalValueValid { set; }

        bool DurationValueValid { get; set; }

        /// <summary>
        /// The presenter passes the snapshot time already formatted down to milliseconds.
        /// </summary>
        void SetSnapshotTimestamp(string value);

        DataTable LoadDataSource { set; }

        DataTable BasicLoadDataSource { set; }

        LoadItemCollection GridSource { set; }

        void BindDataToChart();

        void UnbindDataFromChart();
    }
}
