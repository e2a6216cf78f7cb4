// Stand-in for the Infragistics chart (Infragistics.Win.UltraWinChart, Infragistics.UltraChart.*): a control that draws
// the bound DataTable itself with System.Drawing as bars, stacked columns or a doughnut (first text column = row
// labels, numeric columns = values); the many axis/label/appearance settings are kept as plain properties.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.UltraChart.Shared.Styles
{
    public enum ChartType { ColumnChart, BarChart, StackColumnChart, StackBarChart, PieChart, DoughnutChart }
    public enum PaintElementType { None }
    public enum AxisLabelLayoutBehaviors { None, Auto, UseCollection }
    public enum TextOrientation { Horizontal, VerticalLeftFacing }
    public enum LineDrawStyle { Solid, Dot }
    public enum AxisTickStyle { Smart }
    public enum ColorModels { LinearRange, CustomLinear }
    public enum AxisRangeType { Automatic, Custom }
    public enum ChartTypeData { DefaultData, BarData }
}

namespace Infragistics.UltraChart.Shared.Events
{
    public class ChartDataEventArgs : EventArgs { public int DataRow { get; set; } public int DataColumn { get; set; } public object DataValue { get; set; } }
    public delegate void ChartDataClickedEventHandler(object sender, ChartDataEventArgs e);
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    using Infragistics.UltraChart.Shared.Styles;
    public class PaintElement { public PaintElementType ElementType { get; set; } public Color Fill { get; set; } public byte FillOpacity { get; set; } }
    public class GradientEffect { public bool Enabled { get; set; } = true; }
    public class View3DAppearance { public float XRotation { get; set; } public float Scale { get; set; } }
    public class ChartArea { public string Key { get; set; } public PaintElement PE { get; set; } = new PaintElement(); public PaintElement GridPE { get; set; } = new PaintElement(); public Rectangle Bounds { get; set; } }
    public class ChartTextAppearance { public Font ChartTextFont { get; set; } public bool ClipText { get; set; } public int Column { get; set; } public int Row { get; set; } public string ItemFormatString { get; set; } public bool Visible { get; set; } }
    public class ColumnChartAppearance { public List<ChartTextAppearance> ChartText { get; } = new List<ChartTextAppearance>(); }
}

namespace Infragistics.Win.UltraWinChart
{
    using Infragistics.UltraChart.Shared.Styles;
    using Infragistics.UltraChart.Resources.Appearance;

    public class MarginValue { public double Value { get; set; } }
    public class AxisMargin { public MarginValue Near { get; } = new MarginValue(); public MarginValue Far { get; } = new MarginValue(); }
    public class LabelLayout { public AxisLabelLayoutBehaviors Behavior { get; set; } }
    public class SeriesLabels { public Font Font { get; set; } public Color FontColor { get; set; } public string FormatString { get; set; } public StringAlignment HorizontalAlign { get; set; } public StringAlignment VerticalAlign { get; set; } public LabelLayout Layout { get; } = new LabelLayout(); public TextOrientation Orientation { get; set; } public bool Visible { get; set; } = true; }
    public class AxisLabels : SeriesLabels { public string ItemFormatString { get; set; } public SeriesLabels SeriesLabels { get; } = new SeriesLabels(); }
    public class GridLines { public byte AlphaLevel { get; set; } public Color Color { get; set; } public LineDrawStyle DrawStyle { get; set; } public bool Visible { get; set; } }
    public class ScrollScale { public int Height { get; set; } public bool Visible { get; set; } }
    public class AxisItem
    {
        public AxisLabels Labels { get; } = new AxisLabels();
        public GridLines MajorGridLines { get; } = new GridLines();
        public GridLines MinorGridLines { get; } = new GridLines();
        public AxisMargin Margin { get; } = new AxisMargin();
        public ScrollScale ScrollScale { get; } = new ScrollScale();
        public int Extent { get; set; }
        public int LineThickness { get; set; }
        public double TickmarkInterval { get; set; }
        public AxisTickStyle TickmarkStyle { get; set; }
        public bool Visible { get; set; } = true;
        public double RangeMax { get; set; }
        public AxisRangeType RangeType { get; set; }
    }
    public class AxisAppearance { public Color BackColor { get; set; } public PaintElement PE { get; set; } public AxisItem X { get; } = new AxisItem(); public AxisItem Y { get; } = new AxisItem(); public AxisItem X2 { get; } = new AxisItem(); public AxisItem Y2 { get; } = new AxisItem(); public AxisItem Z { get; } = new AxisItem(); public AxisItem Z2 { get; } = new AxisItem(); }
    public class ColorAppearance { public byte AlphaLevel { get; set; } public Color ColorBegin { get; set; } public Color ColorEnd { get; set; } public ColorModels ModelStyle { get; set; } public Color[] CustomPalette { get; set; } }
    public class DataAppearance { public bool SwapRowsAndColumns { get; set; } public bool UseRowLabelsColumn { get; set; } public object DataSource { get; set; } }
    public class EffectsAppearance { public List<object> Effects { get; } = new List<object>(); }
    public class LegendAppearance { public ChartTypeData DataAssociation { get; set; } public string MoreIndicatorText { get; set; } public int SpanPercentage { get; set; } public bool Visible { get; set; } }
    public class TitleAppearance { public bool Visible { get; set; } = true; public string Text { get; set; } public StringAlignment HorizontalAlign { get; set; } public TextOrientation Orientation { get; set; } public Font Font { get; set; } }
    public class TooltipAppearance { public string FormatString { get; set; } public Color HighlightFillColor { get; set; } public Color HighlightOutlineColor { get; set; } }
    public class BorderAppearance { public int Thickness { get; set; } public Color Color { get; set; } }
    public class CompositeChartAppearance { public List<ChartArea> ChartAreas { get; } = new List<ChartArea>(); }

    /// <summary>The chart control: DataBind reads DataSource (a DataTable or a DataView) and repaints.</summary>
    public class UltraChart : Control, System.ComponentModel.ISupportInitialize
    {
        static readonly Color[] Palette = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Gray };
        readonly List<string> _rows = new List<string>(), _series = new List<string>();
        readonly List<double[]> _values = new List<double[]>();
        public UltraChart() { DoubleBuffered = true; BackColor = Color.White; }
        public ChartType ChartType { get; set; }
        public AxisAppearance Axis { get; } = new AxisAppearance();
        public ColorAppearance ColorModel { get; } = new ColorAppearance();
        public DataAppearance Data { get; } = new DataAppearance();
        public EffectsAppearance Effects { get; } = new EffectsAppearance();
        public LegendAppearance Legend { get; } = new LegendAppearance();
        public TitleAppearance TitleTop { get; } = new TitleAppearance();
        public TitleAppearance TitleBottom { get; } = new TitleAppearance();
        public TooltipAppearance Tooltips { get; } = new TooltipAppearance();
        public BorderAppearance Border { get; } = new BorderAppearance();
        public CompositeChartAppearance CompositeChart { get; } = new CompositeChartAppearance();
        public ColumnChartAppearance ColumnChart { get; set; } = new ColumnChartAppearance();
        public View3DAppearance Transform3D { get; set; } = new View3DAppearance();
        public object DataSource { get { return Data.DataSource; } set { Data.DataSource = value; } }
        public event Infragistics.UltraChart.Shared.Events.ChartDataClickedEventHandler ChartDataClicked;
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Reads the table: rows are the categories, numeric columns the series (swapped if asked).</summary>
        public void DataBind()
        {
            _rows.Clear(); _series.Clear(); _values.Clear();
            var table = DataSource as DataTable ?? (DataSource as DataView)?.ToTable();
            if (table != null)
            {
                var numeric = new List<DataColumn>();
                foreach (DataColumn c in table.Columns) if (c.DataType != typeof(string)) numeric.Add(c);
                foreach (var c in numeric) _series.Add(c.Caption);
                foreach (DataRow r in table.Rows)
                {
                    _rows.Add(Data.UseRowLabelsColumn && table.Columns.Count > 0 ? Convert.ToString(r[0]) : "");
                    var v = new double[numeric.Count];
                    for (int i = 0; i < numeric.Count; i++) v[i] = r[numeric[i]] is DBNull ? 0 : Convert.ToDouble(r[numeric[i]]);
                    _values.Add(v);
                }
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics; var area = Rectangle.Inflate(ClientRectangle, -10, -10);
            var colors = ColorModel.CustomPalette != null && ColorModel.CustomPalette.Length > 0 ? ColorModel.CustomPalette : Palette;
            if (_values.Count == 0 || area.Width <= 0 || area.Height <= 0) return;
            if (ChartType == ChartType.DoughnutChart || ChartType == ChartType.PieChart)
            {
                double total = 0; foreach (var v in _values) total += v.Length > 0 ? Math.Max(0, v[0]) : 0;
                int d = Math.Min(area.Width, area.Height); var r = new Rectangle(area.X, area.Y, d, d); float start = -90;
                for (int i = 0; i < _values.Count && total > 0; i++)
                {
                    float sweep = (float)(360 * Math.Max(0, _values[i][0]) / total);
                    using (var b = new SolidBrush(colors[i % colors.Length])) g.FillPie(b, r, start, sweep);
                    start += sweep;
                }
                if (ChartType == ChartType.DoughnutChart) using (var b = new SolidBrush(BackColor)) g.FillEllipse(b, Rectangle.Inflate(r, -d / 4, -d / 4));
                for (int i = 0; i < _rows.Count && Legend.Visible; i++) { using (var b = new SolidBrush(colors[i % colors.Length])) g.FillRectangle(b, r.Right + 10, area.Y + i * 16, 10, 10); g.DrawString(_rows[i], Font, Brushes.Black, r.Right + 24, area.Y + i * 16 - 2); }
                return;
            }
            bool stack = ChartType == ChartType.StackColumnChart || ChartType == ChartType.StackBarChart;
            double max = 1;
            foreach (var v in _values) { double s = 0; foreach (var x in v) { s = stack ? s + Math.Max(0, x) : Math.Max(s, x); } max = Math.Max(max, s); }
            if (Axis.Y.RangeType == AxisRangeType.Custom && Axis.Y.RangeMax > 0 && ChartType != ChartType.BarChart) max = Axis.Y.RangeMax;
            if (Axis.X.RangeType == AxisRangeType.Custom && Axis.X.RangeMax > 0 && ChartType == ChartType.BarChart) max = Axis.X.RangeMax;
            int n = _values.Count; bool horizontal = ChartType == ChartType.BarChart || ChartType == ChartType.StackBarChart;
            float slot = (horizontal ? area.Height : area.Width) / (float)n;
            for (int i = 0; i < n; i++)
            {
                var v = _values[i]; float offset = 0; int per = stack ? 1 : Math.Max(1, v.Length);
                for (int j = 0; j < v.Length; j++)
                {
                    float len = (float)(Math.Max(0, v[j]) / max * (horizontal ? area.Width - 80 : area.Height - 20));
                    float w = slot * 0.8f / per, pos = i * slot + slot * 0.1f + (stack ? 0 : j * w);
                    var rect = horizontal ? new RectangleF(area.X + 80 + offset, area.Y + pos, len, w) : new RectangleF(area.X + pos, area.Bottom - 20 - offset - len, w, len);
                    using (var b = new SolidBrush(colors[j % colors.Length])) g.FillRectangle(b, rect);
                    if (stack) offset += len;
                }
                if (horizontal) g.DrawString(_rows[i], Font, Brushes.Black, area.X, area.Y + i * slot + slot / 3);
                else g.DrawString(_rows[i], Font, Brushes.Black, area.X + i * slot, area.Bottom - 16);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (_values.Count > 0) { int i = Math.Min(_values.Count - 1, Math.Max(0, e.X * _values.Count / Math.Max(1, Width))); ChartDataClicked?.Invoke(this, new Infragistics.UltraChart.Shared.Events.ChartDataEventArgs { DataRow = i, DataValue = _values[i].Length > 0 ? (object)_values[i][0] : null }); }
        }
    }
}
