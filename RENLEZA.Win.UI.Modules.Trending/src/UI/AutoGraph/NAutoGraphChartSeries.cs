/*
 * Wraps a charting Curve as an ISeries. Data items become curve points, visibility and point-count
 * changes are raised as events, and a private descriptor maps color, name, marker, line and legend
 * settings onto the curve's properties and style list. Sub-series made by CreateSubSeries share
 * the X axis and nest their curves under the parent curve. They also forward count changes upward,
 * and when their visibility toggles the parent rebuilds its sub-curve list in creation order.
 * Y-axis placement works by adding, removing or moving the curve on a YAxis, and labels are placed
 * per LabelStyle and attached to the curve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Modules.Trending.Rendering;
using RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Axes;
using RENLEZA.Win.UI.Modules.Trending.UI.ChartInterfaces;
using Curve = DRAVEVIO.PLCRC.Common.AutoGraph.Curves.Curve;
using Label = DRAVEVIO.PLCRC.Common.AutoGraph.Components.Label;
using DataPoint = DRAVEVIO.PLCRC.Common.AutoGraph.Curves.DataPoint;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph
{
    public class NAutoGraphChartSeries : ISeries
    {
        private readonly NAutoGraphXAxisBase _xAxis;
        private readonly Curve _curve;
        private readonly NAutoGraphChartSeriesDescriptor _descriptor;
        private readonly IList<ISeries> _subSeries = new List<ISeries>();
        private ICurveStyle _currentMarkerStyle;
        private bool _isVisible = true;
        private ICurveStyle _markerStyle = CurveStyles.SquarePoints;
        /// <summary>
        /// Stays -1 for a series not made by CreateSubSeries; sub-series get their position in the
        /// parent's list and are sorted by it.
        /// </summary>
        private int _order = -1;

        internal Curve Curve
        {
            get { return _curve; }
        }

        public ISeriesDescriptor Descriptor
        {
            get { return _descriptor; }
        }

        public IList<ISeries> SubSeries
        {
            get { return _subSeries; }
        }
        internal ICurveStyle DefaultMarkerStyle
        {
            get { return _markerStyle; }
        }

        internal ICurveStyle CurrentMarkerStyle
        {
            // Swaps the marker style in the curve's style list. The previous one is removed if
            // present, and the new one is added unless it is null or already there. Setting the
            // same reference returns at once.
            set
            {
                if(ReferenceEquals(_currentMarkerStyle, value))
                    return;

                if(_curve.Styles.Contains(_currentMarkerStyle))
                    _curve.Styles.Remove(_currentMarkerStyle);

                _currentMarkerStyle = value;

                if(value != null && !_curve.Styles.Contains(_currentMarkerStyle))
                    _curve.Styles.Add(_currentMarkerStyle);
            }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            // VisiblityChanged is raised only when the value really changes; a parent series
            // listens to it to rebuild its sub-curves.
            set
            {
                var changed = _isVisible != value;
                _isVisible = value;
                if(!changed)
                    return;
                OnVisiblityChanged();
            }
        }

        public event EventHandler VisiblityChanged;

        private void OnVisiblityChanged()
        {
            var handler = VisiblityChanged;
            if(handler != null)
                handler(this, EventArgs.Empty);
        }
        /// <summary>
        /// Counts every point held by the curve, whether or not the series is visible.
        /// </summary>
        public int VisibleCount
        {
            get { return _curve.Points.Count; }
        }

        public event EventHandler CountChanged;

        public NAutoGraphChartSeries(ISeriesDescriptor descriptor, NAutoGraphXAxisBase xAxis)
        {
            _xAxis = xAxis;
            // The curve starts with no points. ShowInLegend set here is overwritten when the
            // descriptor below applies descriptor.IsVisibleInLegend.
            _curve = new Curve(descriptor.Name, new double[0], new double[0])
            {
                ShowInLegend = !descriptor.IsBitwise,
                NameVisible = descriptor.NameVisible,
                CurveOptions = CurveOptions.CrossMarkers
            };
            _descriptor = new NAutoGraphChartSeriesDescriptor(this, _curve, descriptor);
        }

        /// <summary>
        /// The sub-series shares this X axis, and its order is its index in _subSeries, so the
        /// third one created gets 2. Its curve is nested under this curve, count changes bubble up
        /// to this series, and visibility changes rebuild SubCurves.
        /// </summary>
        public ISeries CreateSubSeries(ISeriesDescriptor descriptor)
        {
            var series = new NAutoGraphChartSeries(descriptor, _xAxis);
            _subSeries.Add(series);
            series._order = _subSeries.IndexOf(series);
            _curve.SubCurves.Add(series._curve);
            series.VisiblityChanged += SerieVisibleChanged;
            series.CountChanged += SerieCountChanged;
            return series;
        }

        private void SerieCountChanged(object sender, EventArgs e)
        {
            OnCountChanged();
        }

        private void SerieVisibleChanged(object sender, EventArgs e)
        {
            var series = sender as NAutoGraphChartSeries;
            if(series == null)
                return;

            // Rebuilds SubCurves from scratch with only the visible sub-series in creation order.
            // With A(0), B(1) and C(2), hiding B gives [A, C], and showing it again gives [A, B,
            // C], not [A, C, B].
            var serieses = _subSeries.Cast<NAutoGraphChartSeries>().Where(x => x.IsVisible).ToList();
            serieses.Sort((series1, series2) => series1._order.CompareTo(series2._order));

            _curve.SubCurves.Clear();
            serieses.ForEach(x => _curve.SubCurves.Add(x._curve));
        }

        public void AddPoints(ICollection<IDataPointValueItem> points)
        {
            var dataPoints = points.Select(point => new DataPoint(point.Timestamp, Convert.ToDouble(point.Value))).ToList();

            _curve.Points.AddRange(dataPoints);
            OnCountChanged();
        }

        private void OnCountChanged()
        {
            if(CountChanged != null)
                CountChanged(this, EventArgs.Empty);
        }

        public void InsertPointsAtBeginning(ICollection<IDataPointValueItem> point)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            // Only the points are cleared; labels, styles and sub-curves stay on the curve.
            _curve.Points.Clear();
            OnCountChanged();
        }

        public void Move(YAxis yAxis)
        {
            yAxis.Move(_curve);
        }

        public void Hide(YAxis yAxis)
        {
            if(yAxis == null)
                return;

            yAxis.Curves.Remove(_curve);
        }

        public void Show(YAxis yAxis)
        {
            // Adds the curve only if that axis does not already hold it, so repeated calls do not
            // duplicate it; the axis is invalidated either way.
            if(!yAxis.Curves.Any(x => x == _curve))
                yAxis.Curves.Add(_curve);

            yAxis.Invalidate();
        }

        /// <summary>
        /// Holds only the label from the most recent SetLabelStyle call, which is the one
        /// RemoveLabelStyle removes.
        /// </summary>
        private DataPointLabel _labelStyle;
        public void SetLabelStyle(LabelStyle state)
        {
            FreeDataPointLabelLayoutManager labelLayout;
            ContentAlignment labelAlignment;
            DataPoint labelPosition;

            // The anchor is read from the curve's points at call time: the first point for
            // PointFirst and YAxisLeft, the last for PointLast and YAxisRight. PointLast copies it
            // into a new DataPoint, while the others use the point itself. Any other value throws
            // ArgumentException.
            switch(state)
            {
                case LabelStyle.PointFirst:
                case LabelStyle.YAxisLeft:

                    labelPosition = _curve.Points.FirstOrDefault();
                    labelLayout = new AlignmentDataPointLabelLayoutManager((ComponentAlignment)(ComponentAlignment.Left | ComponentAlignment.Bottom));
                    labelAlignment = ContentAlignment.MiddleCenter | ContentAlignment.BottomRight;

                    break;
                case LabelStyle.PointLast:
                    var lastDataPoint = _curve.Points.LastOrDefault();
                    labelPosition = new DataPoint(lastDataPoint.XValue, lastDataPoint.YValue);
                    labelLayout = new FreeDataPointLabelLayoutManager();
                    labelAlignment = ContentAlignment.BottomLeft;

                    break;
                case LabelStyle.YAxisRight:

                    labelPosition = _curve.Points.LastOrDefault();
                    labelLayout = new AlignmentDataPointLabelLayoutManager((ComponentAlignment)(ComponentAlignment.Right | ComponentAlignment.Bottom));
                    labelAlignment = ContentAlignment.BottomLeft;

                    break;
                default:
                    throw new ArgumentException("Unsupported LabelStyle");
            }

            // Position and BasePosition get the same point, and the label shows the series name.
            // Each call appends another label to the curve.
            _labelStyle = new DataPointLabel(Descriptor.Name, LabelStyles.Text)
            {
                Position = labelPosition,
                TextAlign = labelAlignment,
                BasePosition = labelPosition,
                LayoutManager = labelLayout,
            };

            _curve.Labels.Add(_labelStyle);
        }

        public void RemoveLabelStyle()
        {
            _curve.Labels.Remove(_labelStyle);
        }

        private class NAutoGraphChartSeriesDescriptor : ISeriesDescriptor
        {
            private readonly NAutoGraphChartSeries _parentSeries;
            private readonly Curve _curve;
            private readonly ICurveStyle _stepLine;
            private readonly ICurveStyle _line;
            private readonly ICurveStyle _markerStyle;
            private bool _showMarkes;
            private bool _isBitwise;

            public System.Drawing.Color Color
            {
                get { return _curve.ForeColor; }
                set
                {
                    // Background and fore color both take the value, as does every label already
                    // on the curve.
                    _curve.BackgroundColor = value;
                    _curve.ForeColor = value;
                    foreach(var label in _curve.Labels)
                        label.ForeColor = value;

                    _curve.Invalidate();
                }
            }

            public string Name
            {
                get { return _curve.Name; }
                set
                {
                    _curve.Name = value;
                    _curve.Invalidate();
                }
            }

            public bool NameVisible
            {
                get { return _curve.NameVisible; }
                set
                {
                    _curve.NameVisible = value;
                    _curve.Invalidate();
                }
            }

            /// <summary>
            /// Always -1 whatever mode the source descriptor had; that mode is used only by
            /// StyleMapper in the constructor.
            /// </summary>
            public int StyleMode
            {
                get { return -1; }
            }

            public bool ShowMarkers
            {
                get { return _showMarkes; }
                set
                {
                    _showMarkes = value;
                    // Routes through the parent's CurrentMarkerStyle, so the mode's marker style
                    // is added to the curve's styles, or removed when false passes null.
                    _parentSeries.CurrentMarkerStyle = value ? _markerStyle : null;

                    _curve.Invalidate();
                }
            }

            public bool IsBitwise
            {
                get { return _isBitwise; }
                set
                {
                    _isBitwise = value;

                    // Swaps between this series' step-line style for bitwise data and its plain or
                    // patterned line style otherwise. Size then becomes 2 for bitwise and 1
                    // otherwise.
                    if(value)
                    {
                        _curve.Styles.Remove(_line);
                        if(!_curve.Styles.Contains(_stepLine))
                            _curve.Styles.Add(_stepLine);
                    }
                    else
                    {
                        _curve.Styles.Remove(_stepLine);
                        if(!_curve.Styles.Contains(_line))
                            _curve.Styles.Add(_line);
                    }

                    _curve.Size = value == true ? 2 : 1;
                    _curve.Invalidate();
                }
            }

            public bool IsVisibleInLegend
            {
                get { return _curve.ShowInLegend; }
                set
                {
                    _curve.ShowInLegend = value;
                    _curve.Invalidate();
                }
            }


            public NAutoGraphChartSeriesDescriptor(NAutoGraphChartSeries parentSeries, Curve curve, ISeriesDescriptor descriptor)
            {
                if(parentSeries == null)
                    throw new ArgumentNullException("parentSeries");

                if(curve == null)
                    throw new ArgumentNullException("curve");

                // Styles are picked before the setters below run, because ShowMarkers and
                // IsBitwise add them to the curve.
                var styleMapper = new StyleMapper(descriptor.StyleMode);

                _stepLine = styleMapper.GetStepLineStyle();
                _line = styleMapper.GetLineStyle();
                _markerStyle = styleMapper.GetmarkerStyle();

                _parentSeries = parentSeries;
                _curve = curve;
                Color = descriptor.Color;
                ShowMarkers = descriptor.ShowMarkers;
                IsBitwise = descriptor.IsBitwise;
                IsVisibleInLegend = descriptor.IsVisibleInLegend;
                Name = descriptor.Name;
                // IsBitwise above has already set Size, so forcing it to 2 here means a new series
                // starts at size 2 whatever IsBitwise is.
                _curve.PointSize = 4;
                _curve.Size = 2;
            }

            private class StyleMapper
            {
                private readonly StepLineStyle _stepLineStyle;
                private readonly LineStyle _lineStyle;
                private readonly ICurveStyle _markerMappedStyle;


                /// <summary>
                /// Picks a pattern from styleMode modulo 4; for example, 5 gives 1, a dotted line
                /// with cross markers. A negative mode first gets the plain set. Since the C#
                /// remainder keeps the sign, -1 gives -1, no case matches and the plain set stays,
                /// while -4 gives 0, which is the same plain set.
                /// </summary>
                public StyleMapper(int styleMode)
                {
                    if(styleMode < 0)
                    {
                        _stepLineStyle = new StepLineStyle();
                        _lineStyle = new LineStyle();
                        _markerMappedStyle = CurveStyles.SquarePoints;
                    }

                    var styleIndex = styleMode % 4;

                    switch(styleIndex)
                    {
                        case 0:
                            _stepLineStyle = new StepLineStyle();
                            _lineStyle = new LineStyle();
                            _markerMappedStyle = CurveStyles.SquarePoints;
                            break;
                        case 1:
                            _stepLineStyle = new StepLineStyle();
                            _lineStyle = new DottedStyle();
                            _markerMappedStyle = CurveStyles.CrossPoints;
                            break;
                        case 2:
                            _stepLineStyle = new StepLineStyle();
                            _lineStyle = new DashedStyle();
                            _markerMappedStyle = CurveStyles.CirclePoints;
                            break;
                        case 3:
                            _stepLineStyle = new StepLineStyle();
                            _lineStyle = new DotDashDotStyle();
                            _markerMappedStyle = CurveStyles.TrianglePoints;
                            break;
                    }
                }

                public ICurveStyle GetmarkerStyle()
                {
                    return _markerMappedStyle;
                }

                public ICurveStyle GetLineStyle()
                {
                    return _lineStyle;
                }

                public ICurveStyle GetStepLineStyle()
                {
                    return _stepLineStyle;
                }
            }
        }

        private class DottedStyle : LineStyle
        {
            /// <summary>
            /// Draws the base line with a pen in the curve's color and size using dash pattern 1,
            /// 1, and the using block scopes that pen to the base draw.
            /// </summary>
            public override void Draw(ICanvas canvas, Curve curve, Fragment[] fragments)
            {
                var dashValues = new float[] { 1, 1 };
                using(canvas.With.Pen(curve.ForeColor, curve.Size, dashValues))
                    base.Draw(canvas, curve, fragments);
            }
        }

        private class DashedStyle : LineStyle
        {
            /// <summary>
            /// Same as the dotted style but with dash pattern 3, 2.
            /// </summary>
            public override void Draw(ICanvas canvas, Curve curve, Fragment[] fragments)
            {
                var dashValues = new float[] { 3, 2 };
                using(canvas.With.Pen(curve.ForeColor, curve.Size, dashValues))
                    base.Draw(canvas, curve, fragments);
            }
        }

        private class DotDashDotStyle : LineStyle
        {
            /// <summary>
            /// Same as the dotted style but with the four-value dash pattern 1, 3, 3, 1.
            /// </summary>
            public override void Draw(ICanvas canvas, Curve curve, Fragment[] fragments)
            {
                var dashValues = new float[] { 1, 3, 3, 1 };
                using(canvas.With.Pen(curve.ForeColor, curve.Size, dashValues))
                    base.Draw(canvas, curve, fragments);
            }
        }
    }
}
