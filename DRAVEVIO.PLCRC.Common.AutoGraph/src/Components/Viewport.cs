/*
 * Abstract plot area of a graph that paints its own background, solid or as a two-colour linear
 * gradient, and then draws its child components on top. Subclasses supply the curves and the X and
 * Y value-to-pixel transformations.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public abstract class Viewport : GraphComponentContainer
    {
        [Browsable(false)]
        public abstract IEnumerable< Curve> Curves { get; }

        public abstract Transformation GetXTransformation();
        public abstract Transformation GetYTransformation(Curve curve);

        protected Viewport(GraphComponentContainer componentContainer)
            : base(componentContainer)
        {
        }

        [Category("Appearance")]
        public Color BackgroundColor { get; set; }
        [Category("Appearance")]
        public Color BackgroundSecondaryColor { get; set; }
        [Category("Appearance"), DefaultValue(GradientStyle.None)]
        public GradientStyle GradientStyle { get; set; }
        [Browsable(false)]
        public double XMaximum { get; set; }

        [Browsable(false)]
        public double XMinimum { get; set; }
        protected virtual void DrawBackground(ICanvas canvas)
        {
            // Empty or zero-sized bounds would give a degenerate fill or gradient rectangle, so
            // nothing is painted.
            if (Bounds.IsEmpty || Bounds.Width == 0 || Bounds.Height == 0)
                return;

            using (canvas.With.Brush(CreateBackgroundBrush()))
                canvas.FillRectangle(Bounds);
        }

        internal override void Draw(ICanvas canvas)
        {
            DrawBackground(canvas);
            base.Draw(canvas);
        }

        /// <summary>
        /// The viewport never reports a hit itself, so gesture dispatch can never select it as the
        /// target.
        /// </summary>
        public override bool HitTest(Point point)
        {
            return false;
        }

        private Brush CreateBackgroundBrush()
        {
            if (Bounds.IsEmpty)
                return Brushes.Black;

            if (GradientStyle == GradientStyle.None)
                return new SolidBrush(BackgroundColor);

            if (Bounds.Width == 0 || Bounds.Height == 0)
                return Brushes.Black;

            // GradientStyle values are cast straight to LinearGradientMode, so their numeric
            // values must line up; the gradient spans Bounds from BackgroundColor to
            // BackgroundSecondaryColor.
            return new LinearGradientBrush(Bounds, BackgroundColor, BackgroundSecondaryColor, (LinearGradientMode)GradientStyle);
        }
    }
}
