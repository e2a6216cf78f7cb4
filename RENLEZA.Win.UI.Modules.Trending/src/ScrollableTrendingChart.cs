/*
 * Adds a horizontal scroll bar to a trend chart, with one bar unit per millisecond between the
 * first and last timestamps of the loaded logs. DetermineFullDateRange caches those two timestamps
 * and the span between them. RecalculateScrollBar maps the span, the visible window length and the
 * displayed start onto the bar's Maximum, SmallChange, LargeChange and Value. When the user
 * scrolls, the bar value is turned back into a start timestamp and passed to SetTimeRange, and
 * every value change refreshes a tooltip. Rendering, loading logs, zooming and x-axis range
 * changes all bring the bar back in step, but only while ShowScrollBar is set.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Core.Util;
using RENLEZA.Util.Logs;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;

namespace RENLEZA.Win.UI.Modules.Trending
{
    /// UI for trending chart (including chart itself and scrolling bar), shared by editor and viewer, not a separate control
    public class ScrollableTrendingChart : TrendingChart
    {
        private bool _showScrollBar;
        /// <summary>
        /// Earliest recorded timestamp; scroll bar value 0 maps to this instant, and every bar
        /// value is a millisecond offset from it.
        /// </summary>
        private DateTime _firstKnownTimestamp;
        private DateTime _lastKnownTimestamp;
        /// <summary>
        /// Span of recorded data in milliseconds; 0 means no data, and the scroll handlers then do
        /// nothing.
        /// </summary>
        private double _fullRange;
        /// <summary>
        /// Trend state seen by the last DetermineFullDateRange call; while it is Freeze, the
        /// cached timestamps are not reread.
        /// </summary>
        private TrendState _oldTrendState;
        private System.ComponentModel.IContainer components;
        private HScrollBar chartScrollBar;
        protected UltraToolTipManager toolTips;

        public bool ShowScrollBar
        {
            get
            {
                return _showScrollBar;
            }
            set
            {
                _showScrollBar = value;
                // The bar can be hidden again at once by RecalculateScrollBar when all data fits
                // in the visible window.
                chartScrollBar.Visible = value;
                if (!value)
                {
                    // With no bar, the chart takes the control's full height.
                    ChartWrapper.Height = this.Height;
                    return;
                }

                ChartWrapper.Height = this.Height - chartScrollBar.Height;
                DetermineFullDateRange();

                // If the displayed start lies before the earliest data, the window is moved to
                // begin at the first timestamp and keeps its length.
                if (_fullRange > 0 && this.Configuration.MinDisplayedTimestamp < _firstKnownTimestamp)
                {
                    SetTimeRange(_firstKnownTimestamp, Configuration.VisibleRange, true);
                }
                else if (this.Configuration.TrendingConfiguration.TrendState == TrendState.ShowTrend)
                {
                    // set range so as to show the whole visible area
                    SetTimeRange(this.Configuration.MinDisplayedTimestamp, Configuration.VisibleRange, true);
                }

                RecalculateScrollBar();
            }
        }

        #region Constructors
        protected ScrollableTrendingChart(RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.NAutoGraphChart chart)
            : base(chart)
        {
            InitializeComponent();
            Init();
        }

        public ScrollableTrendingChart(RENLEZA.Win.UI.Plugins.Editors.IEditorProvider editorProvider)
            : base(editorProvider)
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// generic initialization code, called from all the constructors
        /// </summary>
        private void Init()
        {
            // recalc scrollbar when x axis range changes. This must be done externally, because otherwise chart manipulation could
            // invoke it hundreds of times in a row, eating 100% CPU for a long time
            ChartWrapper.XAxis.Range.Changed += (sender, e) => RecalculateScrollBar();
        }
        #endregion Constructors

        public override void RenderChart(bool invalidate)
        {
            if (ShowScrollBar)
            {
                // Undefined is not Freeze, so unless the chart is frozen the next
                // DetermineFullDateRange call rereads the first and last timestamps for this render.
                if (this.Configuration.TrendingConfiguration.TrendState != TrendState.Freeze)
                {
                    _oldTrendState = TrendState.Undefined;
                }

                DetermineFullDateRange();
                RecalculateScrollBar();
            }
            else
            {
                // Stores the current state so that a frozen chart keeps its cached timestamps once
                // the bar is shown.
                _oldTrendState = this.Configuration.TrendingConfiguration.TrendState;
            }

            base.RenderChart(invalidate);
        }

        public override void SetLogs(ILogGroupInfo renderedLogs)
        {
            DetermineFullDateRange();
            // With no data, the bar is left as it is, because RecalculateScrollBar would only hide
            // it.
            if (_fullRange > 0)
            {
                RecalculateScrollBar();
            }

            base.SetLogs(renderedLogs);
        }

        #region Scrolling
        protected void DetermineFullDateRange()
        {
            if (Logs == null || Logs.HasNoData)
            {
                _fullRange = 0;
                return;
            }

            // get the first time stamp only if configuration changed. If we would do it at each render (document update), there would be 
            // a lot of seeking 
            // after the first time stamp is determined, we need to keep it until the configuration changes to let the buffer update continue. 
            // Otherwise we would get an exception there, because the buffer query could yield different results (for example, if we would 
            // always get the first time stamp, the expiring logs would decrease it)
            if (_oldTrendState != TrendState.Freeze) // don't update first timestamp when in history, because applying configuration would set new value --> infinite loop in chart and buffer
            {
                _firstKnownTimestamp = this.Logs.GetFirstTimestamp();
                _lastKnownTimestamp = this.Logs.GetLastTimestamp();
                // Clamped at 0 in case the last timestamp comes before the first.
                _fullRange = Math.Max(0, _lastKnownTimestamp.Subtract(_firstKnownTimestamp).TotalMilliseconds);
            }

            // Saving the state here stops the next call from refreshing while the chart stays
            // frozen.
            _oldTrendState = Configuration.TrendingConfiguration.TrendState;
        }

        private void RecalculateScrollBar()
        {
            if (!_showScrollBar)
            {
                return;
            }

            // The bar appears only when the data is longer than the window and the span fits in
            // the bar's int properties. Example: full range 60000 ms and visible range 10000 give
            // Maximum 60000, SmallChange 1000 and LargeChange 10000.
            if (_fullRange > Configuration.VisibleRange && _fullRange < int.MaxValue)
            {
                chartScrollBar.Visible = true;
                chartScrollBar.Maximum = (int)_fullRange;
                chartScrollBar.SmallChange = Configuration.VisibleRange / 10; // 10x unitary movement of small arrows
                // Integer division gives 0 for a visible range below 10, so the step is raised to
                // 1.
                if (chartScrollBar.SmallChange <= 0)
                {
                    chartScrollBar.SmallChange = 1;
                }

                // A WinForms scroll bar can be dragged only up to Maximum - LargeChange + 1, so
                // the slider's right end lines up with the end of the data.
                chartScrollBar.LargeChange = Configuration.VisibleRange; // 1x unitary movement of page down/up areas and movement of the slider
                // Offset of the displayed start from the first timestamp, clamped into the bar's
                // range because Value throws outside Minimum..Maximum.
                int proposedValue = (int)Configuration.MinDisplayedTimestamp.Subtract(_firstKnownTimestamp).TotalMilliseconds;
                chartScrollBar.Value = Math.Max(0, Math.Min(proposedValue, chartScrollBar.Maximum));
            }
            else
            {
                // All data fits in the window, so the bar is reset and hidden.
                chartScrollBar.Maximum = 0;
                chartScrollBar.SmallChange = 0;
                chartScrollBar.LargeChange = 0;
                chartScrollBar.Value = 0;
                chartScrollBar.Visible = false;
            }
        }

        /// Handler for user interaction with scrolling bar
        protected void ChartScrollBarScroll(object sender, ScrollEventArgs e)
        {
            // With no data there is no timestamp to map the value to.
            if (_fullRange == 0)
            {
                return;
            }

            DateTime scrollPos = _firstKnownTimestamp.AddMilliseconds(chartScrollBar.Value);
            // If the window already starts here, SetTimeRange is skipped so the chart is not
            // updated for nothing.
            if (scrollPos == Configuration.MinDisplayedTimestamp)
            {
                return;
            }

            SetTimeRange(scrollPos, this.Configuration.VisibleRange, true);
        }

        /// handler for all scrolling bar value changes
        private void ChartScrollBarValueChanged(object sender, EventArgs e)
        {
            if (_fullRange == 0)
            {
                return;
            }

            // Hidden first so the tooltip is shown again at the bar with fresh text.
            toolTips.HideToolTip();
            // evaluate buddy tooltip title and tooltip content
            DateTime ttTime = _firstKnownTimestamp.AddMilliseconds(chartScrollBar.Value);
            DateTime ttTimeEnd = ttTime.AddMilliseconds(Configuration.VisibleRange);

            UltraToolTipInfo ttInfo = toolTips.GetUltraToolTip(chartScrollBar);
            // Start and end of the window, to a ten-thousandth of a second.
            ttInfo.ToolTipText = string.Format("{0} - {1}", ttTime.ToString("HH:mm:ss.ffff"), ttTimeEnd.ToString("HH:mm:ss.ffff"));

            var nf = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            // Invariant "n" format, for example 10000 becomes "10,000.00".
            string formattedRange = Configuration.VisibleRange.ToString("n", nf);
            ttInfo.ToolTipTitle = string.Format(Resources.ChartingRangeToolTipTitle, formattedRange);

            // show the tooltip
            var pointToScreen = this.PointToScreen(chartScrollBar.Location);
            toolTips.ShowToolTip(chartScrollBar, true, pointToScreen);
        }
        #endregion Scrolling

        #region Zooming
        public override bool ZoomIn(ZoomMode zoomMode)
        {
            bool res = base.ZoomIn(zoomMode);
            // No _showScrollBar check is needed here, because RecalculateScrollBar returns early
            // when the bar is off.
            RecalculateScrollBar();
            return res;
        }

        public override bool ZoomOut()
        {
            bool res = base.ZoomOut();
            if (_showScrollBar)
            {
                RecalculateScrollBar();
            }

            return res;
        }
        #endregion Zooming

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip manager, so disposing it also frees the tooltips.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrollableTrendingChart));
            this.chartScrollBar = new System.Windows.Forms.HScrollBar();
            this.toolTips = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.SuspendLayout();
            resources.ApplyResources(this.dataPointChart, "dataPointChart");
            // 
            // chartScrollBar
            // 
            resources.ApplyResources(this.chartScrollBar, "chartScrollBar");
            this.chartScrollBar.Name = "chartScrollBar";
            this.chartScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ChartScrollBarScroll);
            this.chartScrollBar.ValueChanged += new System.EventHandler(this.ChartScrollBarValueChanged);
            // 
            // toolTips
            // 
            this.toolTips.ContainingControl = this;
            this.toolTips.Enabled = false;
            this.toolTips.ToolTipImage = Infragistics.Win.ToolTipImage.Info;
            resources.ApplyResources(this.toolTips, "toolTips");
            // 
            // ScrollableTrendingChart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartScrollBar);
            this.Name = "ScrollableTrendingChart";
            this.Controls.SetChildIndex(this.chartScrollBar, 0);
            this.Controls.SetChildIndex(this.dataPointChart, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
