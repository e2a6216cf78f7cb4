using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.ChartModifiers;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph
{
    /// <summary>
    /// The trend chart on an <see cref="NAutoGraph"/> control: one graph per chart area, all on the
    /// shared time axis, whose range every area's x axis shows.
    /// </summary>
    public class NAutoGraphChart : IChart
    {
        private readonly NAutoGraphXAxisBase _xAxis;
        private readonly IEditorProvider _editorProvider;
        private readonly List<IChartArea> _areas = new List<IChartArea>();
        private NAutoGraph _chart;

        public NAutoGraphChart(NAutoGraphXAxisBase xAxis, IEditorProvider editorProvider)
        {
            if (xAxis == null) throw new ArgumentNullException("xAxis");
            _xAxis = xAxis;
            _editorProvider = editorProvider;
            _xAxis.Range.Changed += XAxisRangeChanged;
        }

        public NAutoGraph Chart
        {
            get { return _chart; }
        }

        public IXAxis XAxis
        {
            get { return _xAxis; }
        }

        public int Height
        {
            get { return _chart.Height; }
            set { _chart.Height = value; }
        }

        public bool IsLegendVisible
        {
            get { return _chart.GraphContainer.NLegend.Visible; }
            set
            {
                _chart.GraphContainer.NLegend.Visible = value;
                _chart.Invalidate();
            }
        }

        public IList<IChartArea> ChartAreas
        {
            get { return _areas; }
        }

        internal IEnumerable<NAutoGraphChartArea> ChartAreasInternal
        {
            get { return _areas.Cast<NAutoGraphChartArea>(); }
        }

        public void Init(NAutoGraph chart)
        {
            _chart = chart;
        }

        public IChartArea CreateArea()
        {
            var area = new NAutoGraphChartArea(this, _xAxis, _editorProvider);
            _areas.Add(area);
            area.Init();
            ShowRange(area);
            return area;
        }

        public void Clear()
        {
            foreach (var area in ChartAreasInternal)
            {
                area.Clear();
                _chart.Graphs.Remove(area.Graph);
            }
            _areas.Clear();
            _chart.Invalidate();
        }

        public void ArrangeChartAreas()
        {
            _chart.Invalidate();
        }

        public void ExportToPng(IChartExportSettings settings, Stream output)
        {
            var modifiers = new IChartModifier[]
            {
                new GridChartModifier(this, settings), new LegendChartModifier(this, settings),
                new ColorChartModifier(this, settings), new MarkersChartModifier(this, settings),
                new CurveLabelModifier(this, settings), new ChartAreaTitleModifier(this, settings)
            };
            foreach (var modifier in modifiers)
                modifier.Modify();
            try
            {
                var size = settings.OutputImageSize;
                using (var bitmap = new Bitmap(size.Width, size.Height))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(_chart.BackColor);
                        _chart.Draw(graphics, new Rectangle(Point.Empty, size));
                    }
                    bitmap.Save(output, ImageFormat.Png);
                }
            }
            finally
            {
                foreach (var modifier in modifiers.Reverse())
                    modifier.Undo();
                _chart.Invalidate();
            }
        }

        public void PerformBigOperation(Action action)
        {
            _chart.SuspendLayout();
            try
            {
                action();
            }
            finally
            {
                _chart.ResumeLayout();
                _chart.Invalidate();
            }
        }

        internal void SetLabelStyle(LabelStyle state)
        {
            foreach (var series in ChartAreasInternal.SelectMany(area => area.SeriesInternal))
                series.SetLabelStyle(state);
        }

        internal void RemoveLabelStyle()
        {
            foreach (var series in ChartAreasInternal.SelectMany(area => area.SeriesInternal))
                series.RemoveLabelStyle();
        }

        private void XAxisRangeChanged(object sender, RangeChangedEventArgs<DateTime> e)
        {
            foreach (var area in ChartAreasInternal)
                ShowRange(area);
        }

        /// <summary>
        /// Shows the time axis range on the area's x axis, also as the range it returns to on auto range.
        /// </summary>
        private void ShowRange(NAutoGraphChartArea area)
        {
            var axis = (WDateTimeXAxis)area.Graph.XAxis;
            var range = _xAxis.Range;
            if (range.Start >= range.End)
                return;
            axis.DefaultAutoRangeMinimum = range.Start;
            axis.DefaultAutoRangeMaximum = range.End;
            axis.SetRange(range.Start, range.End);
        }
    }
}
