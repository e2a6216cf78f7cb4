/*
 * Wraps one Graph that it adds to the shared chart, with an x axis built by the x-axis wrapper and
 * one replaceable Y axis. Series created here and trigger marks for the wrapper's static markers
 * live on that Y axis, so switching the Y axis type moves them to the new axis. Mouse input is
 * translated here. Left clicks become Click events carrying an x value, right clicks over this
 * graph open the label menu, and zoom or axis-resize drags raise XAxisRangeChanged. Clear detaches
 * the handlers, the series and the x axis.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels;
using DRAVEVIO.PLCRC.Common.AutoGraph.Legends;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Actions;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph {
    public class NAutoGraphChartArea : IChartArea {
        private readonly NAutoGraphChart _chartwraper;
        private readonly Graph _graph;
        private readonly List<ISeries> _series;
        private YAxis _yAxis;
        private readonly NAutoGraphXAxisBase _xAxisWraper;
        private readonly Dictionary<VerticalLineSettings, Curve> _markersMapper;
        private readonly LabelController _labelController;

        public NAutoGraphChartArea(NAutoGraphChart chartwraper, NAutoGraphXAxisBase xAxisWraper, IEditorProvider editorProvider) {
            _chartwraper = chartwraper;
            _xAxisWraper = xAxisWraper;
            _series = new List<ISeries>();
            _markersMapper = new Dictionary<VerticalLineSettings, Curve>();
            // The wrapper's axis is cast to the library XAxis; the XAxis property later reads the
            // same object back as INAutoGraphXAxis.
            _graph = new Graph { XAxis = (DRAVEVIO.PLCRC.Common.AutoGraph.Axes.XAxis)xAxisWraper.CreateXAxis() };
            _chartwraper.Chart.Graphs.Add(_graph);
            _labelController = new LabelController(_chartwraper.Chart, _graph, editorProvider);
            _graph.Click += GraphClick;
            // This chart-wide click is shared with other areas; ChartWraperChartClick checks that
            // this graph is under the mouse.
            _chartwraper.Chart.MouseClick += ChartWraperChartClick;
            AdjustGraphActions();
        }

        public LabelController LabelController {
            get { return _labelController; }
        }

        public bool IsVisible {
            get { return _graph.Visible; }
            set { _graph.Visible = value; }
        }

        public bool IsGridVisible {
            get { return _graph.Grid.Visible; }
            set { _graph.Grid.Visible = value; }
        }

        public string Name {
            get { return _graph.XAxis.Text; }
            set { _graph.XAxis.Text = value; }
        }

        public bool IsNameVisible {
            get { return _graph.XAxis.TextVisible; }
            set { _graph.XAxis.TextVisible = value; }
        }

        internal Graph Graph {
            get { return _graph; }
        }

        internal INAutoGraphXAxis XAxis {
            // Null when the graph's x axis doesn't implement INAutoGraphXAxis.
            get { return Graph.XAxis as INAutoGraphXAxis; }
        }

        internal IEnumerable<NAutoGraphChartSeries> SeriesInternal {
            // Returns a new list each time; the cast holds because CreateSeries is the only code
            // here that adds to _series.
            get { return _series.Cast<NAutoGraphChartSeries>().ToList(); }
        }

        public IEnumerable<ISeries> Series {
            get {
                // The live list is returned, so callers see later additions and RemoveAllSeries.
                return _series;
            }
        }

        public event EventHandler<RangeEventArgs<DateTime>> XAxisRangeChanged;

        public void AddLabels(IEnumerable<SignalAnnotation> signalAnnotation) {
            foreach(var annotation in signalAnnotation) {
                // Each signal first gets its own labels, then one point label for each annotation
                // at each data point's timestamp.
                foreach(var labelAnnotation in annotation.Annotations) {
                    _labelController.CreateSignalLabel(labelAnnotation, annotation.SignalId);
                }
                foreach(var dateTimeAnnotation in annotation.DataPointAnnotations) {
                    foreach(var point in dateTimeAnnotation.Annotations) {
                        _labelController.CreatePointLabel(point, annotation.SignalId, dateTimeAnnotation.TimeStamp);
                    }

                }
            }
        }

        public void AddLabels(IEnumerable<Annotation> annotations) {
            foreach(var annotation in annotations) {
                _labelController.AddChartLabel(annotation);
            }
        }

        public event EventHandler<DoubleEventArgs> Click;

        private void ChartWraperChartClick(object sender, MouseEventArgs e) {
            if(_chartwraper.Chart.ComponentsUnderMouseCursor.Contains(Graph)
               && e.Button == System.Windows.Forms.MouseButtons.Right) {

                _labelController.ShowContexMenu();
            }
        }

        private void AdjustGraphActions() {
            ReplaceResizeAction();
            AddZoomAndPanActions();
        }

        private void AddZoomAndPanActions() {
            var zoom = new CtGraphZoomAction(Graph);
            zoom.RangeChanged += ActionRangeChanged;
            Graph.Gestures.Add(new DragGesture(zoom));
            // Right-drag pans. Only the zoom and resize actions are wired to ActionRangeChanged,
            // so panning raises no XAxisRangeChanged from here.
            Graph.Gestures.Add(new DragGesture(MouseButtons.Right, new GraphPanAction(Graph)));
        }

        private void ReplaceResizeAction() {

            // Single throws unless the axis carries exactly one drag gesture; that gesture is
            // swapped for a resize action whose range changes are forwarded.
            var resizeGesture = Graph.XAxis.Gestures.OfType<DragGesture>().Single();
            Graph.XAxis.Gestures.Remove(resizeGesture);

            var ctAction = new CtLinearAxisResizeAction(Graph.XAxis);
            ctAction.RangeChanged += ActionRangeChanged;
            Graph.XAxis.Gestures.Add(new DragGesture(ctAction));
        }

        private void ActionRangeChanged(object sender, RangeEventArgs<DateTime> e) {
            if(XAxisRangeChanged != null) {
                XAxisRangeChanged(this, e);
            }
        }

        private static Curve CreateTrigerMark(VerticalLineSettings settings) {
            // Markers without a timestamp get no curve, and SetYAxis skips the null without
            // recording the marker, so a later SetYAxis call tries again.
            if(!settings.Timestamp.HasValue) {
                return null;
            }

            return new TriggerMarkCurve(settings);
        }

        private void GraphClick(object sender, MouseEventArgs e) {
            if(Click != null && e.Button == MouseButtons.Left) {
                // The position comes from Cursor.Position rather than from the event. It is
                // converted to chart coordinates, and its x pixel is turned into an axis value.
                var p = _chartwraper.Chart.PointToClient(Cursor.Position);
                double val = _graph.Viewport.GetXTransformation().PixelToValue(p.X);
                // The original sender is passed on, not this area.
                Click(sender, new DoubleEventArgs() { Value = val });
            }
        }

        /// <summary>
        /// Curve for one static marker: a single point at the marker's timestamp with y 0, plus a
        /// label at that point, kept in step with the settings object's events.
        /// </summary>
        private class TriggerMarkCurve : Curve {
            private readonly VerticalLineSettings _settings;
            private readonly DataPointLabel _label;

            /// <summary>
            /// Starts with no points; PlaceAtTimestamp adds the one point that Draw reads, and
            /// CreateTrigerMark builds marks only when the timestamp is set.
            /// </summary>
            public TriggerMarkCurve(VerticalLineSettings settings) : base(settings.Label, new double[0], new double[0], new VerticalLineStyle()) {
                _settings = settings;
                CurveOptions = CurveOptions.NoAutoRangeY;
                ShowInLegend = false;
                _label = new DataPointLabel(GetText(), DRAVEVIO.PLCRC.Common.AutoGraph.LabelStyles.Text);
                Labels.Add(_label);
                ForeColor = settings.Color;
                Visible = settings.IsVisible;
                // An unsupported LabelPosition throws here, during construction.
                UpdateAlignment();
                PlaceAtTimestamp(settings, EventArgs.Empty);
                settings.PropertyChanged += SettingsPropertyChanged;
                settings.Timestampchanged += PlaceAtTimestamp;
            }

            private void PlaceAtTimestamp(object sender, EventArgs e) {
                // With no timestamp, the previous point and label stay where they were.
                if(!_settings.Timestamp.HasValue) {
                    return;
                }
                var x = DRAVEVIO.PLCRC.Common.AutoGraph.DateTimeTransformation.FromDateTime(_settings.Timestamp.Value);
                // The point is replaced, so the curve holds at most one.
                Points.Clear();
                Points.AddRange(new[] { x }, new[] { 0.0 });
                _label.Position = new DataPoint(x, 0);
                _label.Text = GetText();
                Invalidate();
            }

            /// <summary>Draws the mark as a vertical line over the whole height of the graph.</summary>
            private class VerticalLineStyle : DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves.CurveStyleBase {
                public override void Draw(ICanvas canvas, Curve curve, Fragment[] fragments) {
                    // Uses only the first point and spans the viewport from top to bottom,
                    // whatever its y value.
                    var x = curve.XTransformation.ValueToPixel(curve.Points[0].XValue);
                    canvas.DrawLine(x, curve.Viewport.Bounds.Top, x, curve.Viewport.Bounds.Bottom);
                }

                public override bool HitTest(ILayer layer, Curve curve, System.Drawing.Point point) {
                    // The mark never reports a hit under the mouse.
                    return false;
                }

                public override bool CanDraw(Curve curve) {
                    return true;
                }
            }

            private void SettingsPropertyChanged(object sender, PropertyChangedEventArgs e) {
                // Property names are matched as strings, and other names are ignored; timestamp
                // moves arrive through Timestampchanged instead.
                switch(e.PropertyName) {
                    case "LabelPosition":
                        UpdateAlignment();
                        break;

                    case "Color":
                        ForeColor = _settings.Color;

                        break;

                    case "IsVisible":
                        Visible = _settings.IsVisible;
                        break;

                    case "DrawLabel":
                        _label.Text = GetText();
                        break;
                }
            }

            private string GetText() {
                // With labels turned off, the label stays attached but shows empty text.
                if(!_settings.DrawLabel) {
                    return string.Empty;
                }

                return _settings.Label;
            }

            private void UpdateAlignment() {
                switch(_settings.LabelPosition) {
                    case TimestampPosition.Top:
                        _label.LayoutManager =
                            new AlignmentDataPointLabelLayoutManager(ComponentAlignment.In | ComponentAlignment.Center);
                        _label.TextAlign = ContentAlignment.Top | ContentAlignment.Center;
                        break;

                    case TimestampPosition.Center:
                        _label.LayoutManager =
                            new AlignmentDataPointLabelLayoutManager(ComponentAlignment.In | ComponentAlignment.Middle);
                        _label.TextAlign = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter;
                        break;

                    case TimestampPosition.Bottom:
                        _label.LayoutManager =
                            new AlignmentDataPointLabelLayoutManager(ComponentAlignment.In | ComponentAlignment.Bottom);
                        _label.TextAlign = ContentAlignment.Bottom | ContentAlignment.Center;
                        break;

                    default:
                        throw new NotSupportedException(string.Format(
                            "Not supported timestamp position: {0}", _settings.LabelPosition));
                }
            }
        }

        public void Init() {
            // Lets the x-axis wrapper complete its setup against this area.
            _xAxisWraper.Init(this);
        }

        public void AutoRange() {
            _graph.AutoRange(true);
        }

        public void SetLimitedAutomaticYAxis(double minimum, double maximum) {
            var axis = new YAxis() {
                MinorTickCount = 4,
                MinorTickTransparency = 50,
                FixedMinimum = minimum,
                FixedMaximum = maximum,
                IsFixedRange = true,
            };
            SetYAxis(axis);
        }

        public void SetAutomaticYAxis() {
            var axis = new YAxis {
                MinorTickCount = 4,
                MinorTickTransparency = 50,
            };
            SetYAxis(axis);
        }

        public void SetLogarythmicYAxis() {
            var axis = new YLogarithmAxis {
                MinorTickCount = 10,
                MinorTickTransparency = 50,
            };
            SetYAxis(axis);
        }

        public void SetBitwiseYAxis() {
            SetYAxis(new YBinaryAxis());
            _labelController.ValueLabelsEnabled = false;
        }

        private void SetYAxis(YAxis yAxis) {
            // The new axis is added before the series move onto it, and the old one is removed
            // afterwards; on the first call _yAxis is still null.
            yAxis.AutoRangeMode = AutoRangeMode.FitToFullTicks;
            _graph.YAxes.Add(yAxis);
            _series.Cast<NAutoGraphChartSeries>().ToList().ForEach(x => x.Move(yAxis));
            _graph.YAxes.Remove(_yAxis);
            _yAxis = yAxis;

            // Existing marks move to the new axis; new ones are created once and kept in
            // _markersMapper.
            foreach(var marker in _xAxisWraper.StaticMarkers) {
                if(_markersMapper.ContainsKey(marker)) {
                    yAxis.Move(_markersMapper[marker]);
                    continue;
                }

                var curver = CreateTrigerMark(marker);
                if(curver == null) {
                    continue;
                }
                _markersMapper.Add(marker, curver);
                yAxis.Curves.Add(curver);
            }
        }

        public ISeries CreateSeries(ISeriesDescriptor descriptor) {
            var series = new NAutoGraphChartSeries(descriptor, _xAxisWraper);
            _series.Add(series);
            series.VisiblityChanged += SerieVisibleChanged;
            series.CountChanged += SerieCountChanged;
            return series;
        }

        private void SerieCountChanged(object sender, EventArgs e) {

            // With a binary Y axis only the x axis is auto-ranged; otherwise the whole graph is.
            if(_yAxis is YBinaryAxis) {
                _graph.XAxis.AutoRange();
            } else {
                AutoRange();
            }
        }

        private void SerieVisibleChanged(object sender, EventArgs e) {

            var serie = sender as NAutoGraphChartSeries;
            if(serie == null) {
                return;
            }

            // Show and Hide act on the current Y axis, so they follow changes made by SetYAxis.
            if(serie.IsVisible) {
                serie.Show(_yAxis);
            } else {
                serie.Hide(_yAxis);
            }
            Graph.AutoRange(false);
        }

        public void RemoveAllSeries() {

            if(_yAxis != null) {
                // Clears every curve on the current Y axis, including the trigger marks that
                // SetYAxis added.
                _yAxis.Curves.Clear();
            }

            foreach(var s in _series) {
                s.CountChanged -= SerieCountChanged;
                s.VisiblityChanged -= SerieVisibleChanged;
            }
            _series.Clear();
        }

        public void Invalidate() {
            // Lays out the whole chart, not only this graph.
            _chartwraper.Chart.PerformLayout();
        }

        private double _yMinimum;
        private double _yMaximum;

        public void SaveYRange() {
            if(_yAxis == null) {
                return;
            }

            _yMinimum = _yAxis.Minimum;
            _yMaximum = _yAxis.Maximum;
        }

        public void RestorYRange() {
            if(_yAxis == null) {
                return;
            }

            // The saved bounds are 0 until the first SaveYRange, so restoring before saving sets
            // the range to 0..0.
            _yAxis.SetRange(_yMinimum, _yMaximum);
        }

        public void Clear() {
            _graph.Click -= GraphClick;
            _chartwraper.Chart.MouseClick -= ChartWraperChartClick;
            RemoveAllSeries();
            _xAxisWraper.Clear();
        }

        private void ShowLabelContextMenu() {
            _labelController.ShowContexMenu();
        }
    }

    public class DoubleEventArgs : EventArgs {
        /// <summary>
        /// The x value in axis units, from the viewport's pixel-to-value transformation.
        /// </summary>
        public double Value { get; set; }
    }
}
