/*
 * Draws the tick marks and labels of one axis. PreDraw must run before Draw in each pass: it asks
 * the axis's TickFormat for a tick computation, gives it the axis length and stores the resulting
 * TickLimits, which Draw then walks. Major ticks are drawn first and collected so that minor ticks
 * can be derived between them. Minor ticks use a pen faded by the axis's minor tick transparency.
 * Derived classes decide where each tick line and label sits and which ticks fall on the axis.
 */
using System.Collections.Generic;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.TickMaths;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Axes
{
    /// <summary>
    /// renders axis ticks
    /// </summary>
    public abstract class AxisTics : GraphComponent
    {
        protected readonly StringFormat m_tickLabelFormat;
        protected Axis m_axis;
        /// <summary>
        /// the length of the axis
        /// </summary>
        protected abstract int AxisLength { get; }

        /// <summary>
        /// calculates the location of the tick label
        /// </summary>
        /// <param name="pos">the position of the label</param>
        /// <param name="labelSize">label size</param>
        /// <returns>label location</returns>
        internal abstract PointF PlaceLabel(Tick pos, SizeF labelSize);

        /// <summary>
        /// calculates the location for the tick
        /// </summary>
        /// <param name="pos">the position of the label</param>
        /// <returns>start and end points of the tick</returns>
        internal abstract Point[] PlaceTick(Tick pos);

        internal AxisTics(Axis axis)
            : base(axis)
        {
            m_axis = axis;
            m_tickLabelFormat = new StringFormat
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center
            };
            // Fixed at 10, since the setter is private and this is the only assignment.
            TickLineLength = 10;
        }

        protected int TickLineLength { get; private set; }
        
        internal TickLimits Limits { get; private set; }

        internal StringFormat TickLabelFormat
        {
            get { return m_tickLabelFormat; }
        }
        /// <summary>
        /// calculates outer bounds for the tics
        /// </summary>
        /// <param name="canvas">the canvas</param>
        protected override void PrepareComponentsLayout(ICanvas canvas)
        {
            base.PrepareComponentsLayout(canvas);
            // The tics cover the whole axis area.
            Bounds = m_axis.Bounds;
        }

        internal override void Draw(ICanvas canvas)
        {
            if (!Visible) return;
            var penWidth = 1;
            // The active axis is drawn with a two-pixel pen; the same width is used for its minor
            // ticks.
            if (m_axis.InternalIsActiveAxis)
            {
                penWidth = 2;
            }

            // Major ticks are collected so that MinorTick can place the minor ticks relative to
            // them.
            var visitedTickes = new List<Tick>();

            using (canvas.With.
                Pen(m_axis.ForeColor, penWidth).
                AndBrush(m_axis.ForeColor).
                AndFont(m_axis.Font))
            {
                foreach (var majorTick in Limits.MajorTicks())
                {
                    DrawTick(canvas, majorTick);
                    visitedTickes.Add(majorTick);
                }
            }

            // With a minor tick count of zero, the minor pass is skipped.
            if (m_axis.MinorTickCount == 0) return;
            // The minor pen uses MinorTickTransparency as the alpha over the axis color, so the
            // default of 60 gives a mostly transparent line; labels keep the fully opaque brush.
            using (canvas.With.
                Pen(Color.FromArgb(m_axis.MinorTickTransparency,m_axis.ForeColor), penWidth).
                AndBrush(m_axis.ForeColor).
                AndFont(m_axis.Font))
            {
                    foreach (var minorTick in Limits.MinorTick(visitedTickes, m_axis.MinorTickCount))
                {
                    DrawTick(canvas, minorTick);
                }
            }
        }

        internal override void PreDraw(ICanvas canvas)
        {
            base.PreDraw(canvas);
            ITicksComputation tickFormat;

            // The axis font is set on the canvas while the ticks are computed, because the
            // computation receives that canvas.
            using (canvas.With.AndFont(m_axis.Font))
            {
                tickFormat = m_axis.TickFormat.CreateTickComputation(m_axis);
                tickFormat.AxisLength = AxisLength;
                // Replaces the previous pass's result; Draw relies on this having been set.
                Limits = tickFormat.ComputeTicks(canvas);
                Limits.CustomFormat = m_axis.TickFormat.CustomFormat;
                // With FitToFullTicks after an auto range, the visible range is snapped to the
                // first and last tick values. They are written straight to the fields, so no
                // clamping happens and no range event is raised.
                if (m_axis.IsAutoRange && m_axis.AutoRangeMode == AutoRangeMode.FitToFullTicks)
                {
                    m_axis.InternalMinimum = Limits.TransformValue(Limits.First);
                    m_axis.InternalMaximum = Limits.TransformValue(Limits.Last);
                }
            }
        }
        /// <summary>
        /// determines if the specific tick in this axis can be drawn
        /// </summary>
        /// <param name="tick">the tick to be evaluated</param>
        /// <returns>true if can be drawn, else otherwise</returns>
        internal abstract bool CanDrawTick(Tick tick);

        private void DrawTick(ICanvas canvas, Tick tick)
        {
            // Ticks that the derived axis rejects are skipped together with their labels.
            if (!CanDrawTick(tick))
            {
                return;
            }
            Point[] points = PlaceTick(tick);
            canvas.DrawCurve(points);

            // Minor tick labels appear only when DrawMinorTickLabels is set; major tick labels are
            // always drawn.
            if (!m_axis.DrawMinorTickLabels && (tick.TickType == TickType.Minor))
            {
                return;
            }
            // The label position is computed by PlaceLabel from the measured label size.
            canvas.DrawString(tick.Label, TickLabelFormat, s => PlaceLabel(tick, s));
        }
        /// <summary>
        /// disables the hit test for the ticks
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool HitTest(Point point)
        {
            // Always false, so the tics never appear in Under results and pointer hits fall
            // through to the axis.
            return false;
        }
    }
}
