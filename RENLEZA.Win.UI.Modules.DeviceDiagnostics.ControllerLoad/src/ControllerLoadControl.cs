/*
 * A Windows Forms view for ICPULoadView: a presenter pushes tables into two charts, a load item
 * collection into the grid and a timestamp into a label. Edits to interval and duration, and
 * trigger clicks, go back to that presenter. The presenter is injected through Presenter or made
 * on first visibility from the target in Tag. The text-change and trigger handlers use Presenter
 * directly, so it must be set before they fire.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Infragistics.UltraChart.Shared.Events;
using Infragistics.Win.UltraWinEditors;

using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;

using DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad;
using DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad.Presenters;

using RENLEZA.Devices.Services.DeviceLoad;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.DeviceDiagnostics.ControllerLoad
{
    internal partial class ControllerLoadControl : UserControl, ICPULoadView
    {
        #region Fields

        /// <summary>
        /// Bounds handed to the interval pop-up editor; the lower bound admits -1 besides
        /// non-negative values.
        /// </summary>
        private const int MinIntervalValue = -1;
        private const int MaxIntervalValue = 100000;

        /// <summary>
        /// Bounds handed to the duration pop-up editor, 0 up to 100000.
        /// </summary>
        private const int MinDurationValue = 0;
        private const int MaxDurationValue = 100000;

        #endregion

        #region Ctors

        public ControllerLoadControl()
        {
            InitializeComponent();
           
        }

        #endregion

        #region Properties

        /// <summary>
        /// The getter is internal, so only this assembly can read the presenter back.
        /// </summary>
        public DeviceLoadPresenter Presenter { internal get; set; }

        public bool AutoRefreshEnabled { get; set; }

        public bool IntervalValueValid
        {
            set { txInterval.IsValid = value; }
        }
        #endregion

        #region Overrided members

        /// <summary>
        /// Runs on both show and hide; with a target in Tag, every change refreshes the presenter.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Tag == null)
                return;

            UpdateView((ICtCombinedPecTarget)this.Tag);
        }
        #endregion

        #region Methods - public

        /// <summary>
        /// Off the UI thread it re-posts itself with BeginInvoke and returns, so the label is only
        /// written on the UI thread, and later.
        /// </summary>
        public void SetSnapshotTimestamp(string value)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new Action(() => { SetSnapshotTimestamp(value); }));
                return;
            }

            lblSnapshotTimestamp.Text = value;
        }

        public DataTable BasicLoadDataSource
        {
            set { summaryChart.DataSource = value; }
        }

        public LoadItemCollection GridSource
        {
            set { loadItemCollectionBindingSource.DataSource = value; }
        }

        /// <summary>
        /// Makes both charts read their current tables; set LoadDataSource and BasicLoadDataSource
        /// first.
        /// </summary>
        public void BindDataToChart()
        {
            deviceLoadChart.DataBind();
            summaryChart.DataBind();
        }

        public void UnbindDataFromChart()
        {
            deviceLoadChart.DataSource = null;
            summaryChart.DataSource = null;
        }

        #endregion

        #region Methods - private

        /// <summary>
        /// The presenter is built only once; later calls reuse it even if Tag now holds another
        /// target.
        /// </summary>
        private void UpdateView(ICtCombinedPecTarget combinedPecTarget)
        {
            if (Presenter == null)
            {
                Presenter = new DeviceLoadPresenter(combinedPecTarget.DeviceManager);
            }
            Presenter.Refresh();
        }

        #endregion

        #region Methods - ICpuLoadView interface

        /// <summary>
        /// Explicit, so only callers through ICPULoadView can read back the validity flag.
        /// </summary>
        bool ICPULoadView.DurationValueValid
        {
            set { txDuration.IsValid = value; }
            get { return txDuration.IsValid; }
        }

        public DataTable LoadDataSource
        {
            set { deviceLoadChart.DataSource = value; }
        }

        #endregion

        #region Event Handlers

        private void IntervalEditorClicked(object sender, EditorButtonEventArgs e)
        {
            txInterval.ShowInt32Editor(new PecToolEditorProvider(), txInterval.Text, MinIntervalValue, MaxIntervalValue);
        }

        private void DurationEditorClicked(object sender, EditorButtonEventArgs e)
        {
            txDuration.ShowInt32Editor(new PecToolEditorProvider(), txDuration.Text, MinDurationValue, MaxDurationValue);
        }

        /// <summary>
        /// Passes the raw, unparsed text on every change.
        /// </summary>
        private void DurationValueChanged(object sender, EventArgs e)
        {
            Presenter.DurationValueChanged(txDuration.Text);
        }

        private void IntervalValueChanged(object sender, EventArgs e)
        {
            Presenter.IntervalValueChanged(txInterval.Text);
        }

        private void TriggerClick(object sender, EventArgs e)
        {
            Presenter.Trigger();
        }

        #endregion
    }
}
