using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using RENLEZA.Util.Logs.LogEntries;
using RENLEZA.Win.UI.Modules.Trending.Properties;
using RENLEZA.Win.UI.Modules.Trending.Util;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.Modules.Trending.UI.AutoGraph.Labels
{
    /// <summary>
    /// Shows the annotations of one chart area as labels: on the graph (area labels), on a signal's
    /// curve (signal labels) or pointing at a curve's data point (value labels). The area's context
    /// menu adds labels at the mouse and removes, frames or locks the label under it; a signal is
    /// known by its data point name.
    /// </summary>
    public class LabelController
    {
        private readonly NAutoGraph _chart;
        private readonly Graph _graph;
        private readonly IEditorProvider _editorProvider;
        private readonly Dictionary<DataPointLabel, LabelEventArgs> _labels = new Dictionary<DataPointLabel, LabelEventArgs>();
        private IEnumerable<LogEntry> _entries = Enumerable.Empty<LogEntry>();

        public LabelController(NAutoGraph chart, Graph graph, IEditorProvider editorProvider)
        {
            _chart = chart;
            _graph = graph;
            _editorProvider = editorProvider;
            ValueLabelsEnabled = true;
        }

        public bool ValueLabelsEnabled { get; set; }

        public event EventHandler<LabelEventArgs> LabelAdded;

        public event EventHandler<LabelEventArgs> LabelRemoved;

        public void Initialize(LogEntryCollection entries)
        {
            _entries = entries;
        }

        public void AddChartLabel(Annotation annotation)
        {
            Place(_graph.Labels, new LabelEventArgs { Parent = LabelParent.Area, Annontation = annotation });
        }

        public void CreateSignalLabel(Annotation annotation, string signalId)
        {
            var curve = FindCurve(signalId);
            if (curve != null)
                Place(curve.Labels, new LabelEventArgs { Parent = LabelParent.Series, Annontation = annotation, SignalId = signalId });
        }

        public void CreatePointLabel(Annotation annotation, string signalId, DateTime timeStamp)
        {
            var curve = FindCurve(signalId);
            if (curve == null)
                return;
            var x = DateTimeTransformation.FromDateTime(timeStamp);
            var label = Place(curve.Labels, new LabelEventArgs { Parent = LabelParent.Point, Annontation = annotation, SignalId = signalId, PointTimeStamp = timeStamp });
            label.BasePosition = curve.Points.OrderBy(p => Math.Abs(p.XValue - x)).FirstOrDefault();
            label.Styles.Add(LabelStyles.Line);
        }

        public void RemoveLabels()
        {
            foreach (var label in _labels.Keys)
                Owner(label).Remove(label);
            _labels.Clear();
        }

        public void ShowContexMenu()
        {
            var location = _chart.PointToClient(Cursor.Position);
            var label = _labels.Keys.FirstOrDefault(l => _chart.ComponentsUnderMouseCursor.Contains(l));
            var menu = new ContextMenuStrip();
            menu.Items.Add(Resources.AddChartLabel, null, (s, e) => AddByUser(_graph.Labels, location, null, LabelParent.Area));
            var curve = NearestCurve(location);
            if (curve != null)
            {
                menu.Items.Add(Resources.AddSignalLabel, null, (s, e) => AddByUser(curve.Labels, location, curve, LabelParent.Series));
                if (ValueLabelsEnabled)
                    menu.Items.Add(Resources.AddValueLabel, null, (s, e) => AddByUser(curve.Labels, location, curve, LabelParent.Point));
            }
            if (label != null)
            {
                var args = _labels[label];
                menu.Items.Add(Resources.RemoveLabel, null, (s, e) => Remove(label));
                menu.Items.Add(new ToolStripMenuItem(Resources.Framed, null, (s, e) => SetFramed(label, !args.Annontation.IsFramed)) { Checked = args.Annontation.IsFramed });
                var locked = !label.Gestures.Any();
                menu.Items.Add(new ToolStripMenuItem(Resources.Locked, null, (s, e) => SetLocked(label, !locked)) { Checked = locked });
            }
            menu.Show(Cursor.Position);
        }

        private void AddByUser(DataPointLabelCollection labels, Point location, Curve curve, LabelParent parent)
        {
            IViewport viewport = (IViewport)curve ?? _graph;
            var position = new DataPoint(viewport.XTransformation.PixelToValue(location.X), viewport.YTransformation.PixelToValue(location.Y));
            var args = new LabelEventArgs { Parent = parent, SignalId = curve == null ? null : SignalId(curve) };
            var basePosition = DataPoint.Empty;
            string text;
            if (parent == LabelParent.Point)
            {
                basePosition = DistanceCalculator.GetClosestDatapoint(location, curve);
                args.PointTimeStamp = DateTimeTransformation.ToDateTime(basePosition.XValue);
                text = basePosition.YValue.ToString();
            }
            else
            {
                using (var dialog = _editorProvider.GetTextEditorDialog())
                {
                    if (dialog.ShowDialog(_chart) != DialogResult.OK || string.IsNullOrEmpty(dialog.EditedText))
                        return;
                    text = dialog.EditedText;
                }
            }
            args.Annontation = new Annotation(Guid.NewGuid().ToString(), text, position.XValue, position.YValue);
            var label = Place(labels, args);
            if (parent == LabelParent.Point)
            {
                label.BasePosition = basePosition;
                label.Styles.Add(LabelStyles.Line);
            }
            var handler = LabelAdded;
            if (handler != null)
                handler(this, args);
            _chart.Invalidate();
        }

        private void Remove(DataPointLabel label)
        {
            var args = _labels[label];
            Owner(label).Remove(label);
            _labels.Remove(label);
            var handler = LabelRemoved;
            if (handler != null)
                handler(this, args);
            _chart.Invalidate();
        }

        private DataPointLabel Place(DataPointLabelCollection labels, LabelEventArgs args)
        {
            var label = new DataPointLabel(args.Annontation.Text, LabelStyles.Background, LabelStyles.Text) { Position = args.Annontation.Position };
            labels.Add(label);
            _labels.Add(label, args);
            SetFramed(label, args.Annontation.IsFramed);
            SetLocked(label, false);
            return label;
        }

        private void SetFramed(DataPointLabel label, bool framed)
        {
            _labels[label].Annontation.IsFramed = framed;
            label.Styles.Remove(LabelStyles.Frame);
            if (framed)
                label.Styles.Add(LabelStyles.Frame);
            label.Invalidate();
        }

        private void SetLocked(DataPointLabel label, bool locked)
        {
            label.Gestures.Clear();
            if (!locked)
                label.Gestures.Add(new DragGesture(new LabelMoveAction(label, _labels[label].Annontation)));
        }

        private DataPointLabelCollection Owner(DataPointLabel label)
        {
            var curve = label.Viewport as Curve;
            return curve != null ? curve.Labels : _graph.Labels;
        }

        private Curve FindCurve(string signalId)
        {
            var entry = _entries.FirstOrDefault(e => e.DataPoint.Name == signalId);
            return entry == null ? null : _graph.Curves.FirstOrDefault(c => c.Name == SeriesUtil.GetShortSeriesName(entry));
        }

        private string SignalId(Curve curve)
        {
            var entry = _entries.FirstOrDefault(e => SeriesUtil.GetShortSeriesName(e) == curve.Name);
            return entry == null ? curve.Name : entry.DataPoint.Name;
        }

        private Curve NearestCurve(Point location)
        {
            return _graph.Curves.Where(c => c.Visible && !c.IsEmpty)
                .OrderBy(c => DistanceCalculator.GetDistanceBetweenPoints(location, ToPixel(c, DistanceCalculator.GetClosestDatapoint(location, c))))
                .FirstOrDefault();
        }

        private static Point ToPixel(Curve curve, DataPoint point)
        {
            return new Point(curve.XTransformation.ValueToPixel(point.XValue), curve.YTransformation.ValueToPixel(point.YValue));
        }

        /// <summary>Drags a label and keeps its annotation's position in step.</summary>
        private class LabelMoveAction : IAction
        {
            private readonly DataPointLabel _label;
            private readonly Annotation _annotation;
            private readonly DataPointLabelMoveAction _move;

            public LabelMoveAction(DataPointLabel label, Annotation annotation)
            {
                _label = label;
                _annotation = annotation;
                _move = new DataPointLabelMoveAction(label);
            }

            public void Acting(IEnumerable<GestureInfo> history)
            {
                _move.Acting(history);
            }

            public void Act(IEnumerable<GestureInfo> history)
            {
                _move.Act(history);
                _annotation.Position = _label.Position;
            }
        }
    }
}
