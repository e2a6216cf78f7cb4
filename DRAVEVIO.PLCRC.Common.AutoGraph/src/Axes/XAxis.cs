/*
 * Base for horizontal axes: it wires in horizontal tick placement, horizontal geometry and a
 * drag-to-resize gesture, draws the axis line along the top edge, and takes its data extent from
 * the X limits of curves across every graph in the container. An accepted range is pushed into the
 * graph's viewport. If this axis is auto-synchronized, the range is also copied to the X axes of
 * the other graphs that are auto-synchronized too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions;
using DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures;
using DRAVEVIO.PLCRC.Common.Extensions.LinqExtensions;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    public abstract class XAxis: Axis
    {
        [Category("Behavior")]
        public bool AutoSynchronized { get; set; }

        protected XAxis()
        {
            AutoSynchronized = true;
            AxisTics = new XAxisTics(this);
            AxisInfo = new HorizontalAxisInfo(this);
            Gestures.Add(new DragGesture(new LinearAxisResizeAction(this)));
        }

        internal override void Draw(ICanvas canvas)
        {
            base.Draw(canvas);
            int penThickness = 1;
            if (InternalIsActiveAxis)
            {
                penThickness = 2;
            }

            using (canvas.With.Pen(ForeColor, penThickness))
            {
                canvas.DrawLine(Bounds.Left, Bounds.Top, Bounds.Right, Bounds.Top);
            }
        }

        /// <summary>
        /// The viewport and other graphs are touched only when the base accepts the range; a
        /// rejected range returns false without changing them.
        /// </summary>
        internal override bool SetAxisRangeInternal(double min, double max, bool isAutoRange)
        {
            bool result = base.SetAxisRangeInternal(min, max, isAutoRange);
            if (result)
            {
                Graph.Viewport.XMinimum = min;
                Graph.Viewport.XMaximum = max;

                if (!AutoSynchronized)
                    return true;

                foreach (Graph graph in Graph.Container.Graphs.Where(graph => graph.XAxis != this &&  graph.XAxis.AutoSynchronized))
                {
                    graph.XAxis.SynchronizeRange(this);
                }
            }
            return result;
        }

        /// <summary>
        /// Copies flags and limits directly instead of calling SetAxisRangeInternal, so the
        /// receiving axis does not start a propagation loop of its own across the container.
        /// </summary>
        private void SynchronizeRange(XAxis other)
        {
            IsAutoRange = other.IsAutoRange;
            IsFixedRange = other.IsFixedRange;

            InternalMaximum = other.InternalMaximum;
            InternalMinimum = other.InternalMinimum;
            Graph.Viewport.XMinimum = other.InternalMinimum;
            Graph.Viewport.XMaximum = other.InternalMaximum;
        }

        /// <summary>
        /// The auto range is the data extent itself, with no padding added.
        /// </summary>
        protected override Range ComputeAutoRange(double sourceMin, double sourceMax)
        {
            return new Range(sourceMin, sourceMax);
        }

        /// <summary>
        /// A finite DefaultAutoRange limit overrides the data; otherwise the largest XMax of the
        /// qualifying curves is used, falling back to InternalDefaultMaximum when no curve
        /// qualifies. ComputeMinimumData mirrors this with XMin and the minimum-side defaults.
        /// </summary>
        protected override double ComputeMaximumData()
        {
            if (!double.IsNaN(InternalDefaultMaximumAutoRange) && !double.IsInfinity(InternalDefaultMaximumAutoRange))
                return InternalDefaultMaximumAutoRange;
            else
                return GetData(InternalDefaultMaximum, x => x.Max(c => c.Points.XMax));
        }

        protected override double ComputeMinimumData()
        {
            if (!double.IsNaN(InternalDefaultMimimumAutoRange) && !double.IsInfinity(InternalDefaultMimimumAutoRange))
                return InternalDefaultMimimumAutoRange;
            else
                return GetData(InternalDefaultMinimum, x => x.Min(c => c.Points.XMin));
        }

        protected virtual IEnumerable<Curve> GetComputedCurves()
        {
            return Graph.Container.Graphs.SelectMany(x => x.Curves).Descendants(x => x.SubCurves);
        }

        /// <summary>
        /// A curve qualifies only if it is visible, counts in X calculations and has points; when
        /// none qualify, the default is returned, so the selector never receives an empty sequence.
        /// </summary>
        protected double GetData(double defaultValue, Func<IEnumerable<Curve>, double> selector)
        {
            IEnumerable<Curve> curves = GetComputedCurves();

            IEnumerable<Curve> featCurve = curves.Where(c => c.UseInXCalculations && !c.Points.IsEmpty && c.Visible);

            if (!featCurve.Any())
                return defaultValue;

            double value = selector(featCurve);

            return value;
        }
    }
}
