/*
 * Draws onto a System.Drawing Graphics using a current pen, brush, font and color, while the
 * inherited Layer maps data points to pixels. Callers open a context through With, set the tools
 * they need, draw, and dispose the context to get the earlier tools back. The draw and fill calls
 * catch every exception and return without drawing; measuring and clipping let exceptions through.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Components
{
    public class Canvas : Layer, ICanvas
    {
        /// <summary>
        /// The Graphics target given at construction; the canvas never creates or disposes it.
        /// </summary>
        private readonly Graphics graphics;
        /// <summary>
        /// Current drawing tools, null until a context sets them; a draw call made without the tool
        /// it needs fails inside its try block and draws nothing.
        /// </summary>
        private Brush brush;
        private Font font;
        private Pen pen;
        private ContextColor color;

        public Canvas(
            Graphics graphics)
        {
            this.graphics = graphics;
        }

        /// <summary>
        /// Each access builds a new context that snapshots the current pen, font, brush and color,
        /// so it belongs in a using block; nested contexts restore their snapshots in reverse
        /// order.
        /// </summary>
        public ICanvasContext With
            => new CanvasContext(this);

        public void DrawLine(
            Point start,
            Point end)
        {
            // Any exception from Graphics, such as one caused by a missing pen, is discarded, so
            // the caller carries on with its next primitive.
            try
            {
                this.graphics.DrawLine(this.pen, start, end);
            }
            catch
            {
            }
        }

        public void DrawLine(
            int x1, int y1,
            int x2, int y2)
        {
            try
            {
                this.graphics.DrawLine(this.pen, x1, y1, x2, y2);
            }
            catch
            {
            }
        }

        public void DrawCurve(
            Point[] points)
        {
            try
            {
                // Joins the points with straight segments through DrawLines rather than fitting a
                // smooth curve.
                this.graphics.DrawLines(this.pen, points);
            }
            catch
            {
            }
        }

        public void DrawCurve(
            PointF[] points)
        {
            try
            {
                this.graphics.DrawLines(this.pen, points);
            }
            catch
            {
            }
        }

        public void DrawPolygon(
            Point[] points)
        {
            try
            {
                this.graphics.DrawPolygon(
                this.pen, 
                points);
            }
            catch
            {
            }
        }

        public void FillPolygon(
            Point[] pts)
        {
            try
            {
                // Filling uses the current brush, not the pen.
                this.graphics.FillPolygon(
                    this.brush,
                    pts);
            }
            catch
            {
            }
        }

        public void FillPolygon(
            PointF[] pts)
        {
            try
            {
                this.graphics.FillPolygon(
                    this.brush,
                    pts);
            }
            catch
            {
            }
        }

        public void DrawRectangle(
            Rectangle bounds)
        {
            try
            {
                this.graphics.DrawRectangle(this.pen, bounds);
            }
            catch (Exception)
            {
            }
        }

        public void FillRectangle(
            Rectangle bounds)
        {
            try
            {
                this.graphics.FillRectangle(this.brush, bounds);
            }
            catch (Exception)
            {
            }
        }

        public void DrawEllipse(
            Rectangle bounds)
        {
            try
            {
                this.graphics.DrawEllipse(
            this.pen,
            bounds);
            }
            catch (Exception)
            {
            }
        }

        public void FillEllipse(
            Rectangle bounds)
        {
            try
            {
                this.graphics.FillEllipse(
                    this.brush,
                    bounds);
            }
            catch (Exception)
            {
            }
        }

        public void DrawString(
            string s,
            StringFormat format,
            Func<SizeF, PointF> calcPosition)
        {
            // The text is measured with the current font before drawing, and calcPosition turns
            // that size into the drawing point, letting callers centre or right-align text
            // themselves; measuring and the callback sit outside the try block, so their
            // exceptions reach the caller.
            var sizeF = this.MeasureString(s);
            var pointF = calcPosition(sizeF);

            try
            {
                this.graphics.DrawString(
                    s,
                    this.font,
                    this.brush,
                    pointF,
                    format);
            }
            catch
            {
            }
        }

        public void DrawString(
            string s,
            StringFormat format,
            Rectangle bounds)
        {
            try
            {
                // The rectangle overload needs no measuring: the format decides wrapping and
                // alignment inside bounds.
                this.graphics.DrawString(
                    s,
                    this.font,
                    this.brush,
                    bounds,
                    format);
            }
            catch
            {
            }
        }

        public SizeF MeasureString(
            string text)
        {
            // Uses the current font, so it must run inside a context that has set one.
            return this.graphics.MeasureString(text, this.font);
        }

        public SizeF MeasureString(
            string text,
            int width,
            StringFormat format)
        {
            // The width caps the layout width, so the measured height reflects wrapped lines.
            return this.graphics.MeasureString(text, this.font, width, format);
        }

        public void IntersectClip(
            Rectangle bounds)
        {
            // Narrows the existing clip; ResetClip removes the clip entirely rather than going
            // back to an earlier region, so one IntersectClip/ResetClip pair must not enclose
            // another.
            this.graphics.IntersectClip(bounds);
        }

        public void ResetClip()
        {
            this.graphics.ResetClip();
        }

        /// <summary>
        /// A disposable scope over the parent canvas's tools: setters replace the parent's fields
        /// directly and return this context for chaining, and Dispose puts back the values captured
        /// at construction.
        /// </summary>
        private sealed class CanvasContext : ICanvasContext
        {
            private readonly Canvas parent;
            private readonly Brush prevBrush;
            private readonly Font prevFont;
            private readonly Pen prevPen;
            private readonly ContextColor prevColor;

            public CanvasContext(Canvas parent)
            {
                this.parent = parent;

                this.prevPen = parent.pen;
                this.prevFont = parent.font;
                this.prevBrush = parent.brush;
                this.prevColor = parent.color;
            }

            public void Dispose()
            {
                // Pen, brush and color created or handed in during this context are disposed when
                // they differ from the snapshot, then the snapshot values are restored.
                Unset(ref this.parent.pen, this.prevPen);
                Unset(ref this.parent.brush, this.prevBrush);
                // The font is restored without disposal because AndFont stores a Font supplied by
                // the caller rather than one this context created.
                Unset(ref this.parent.font, this.prevFont, false);
                Unset(ref this.parent.color, this.prevColor);
            }

            public ICanvasContext Pen(Color color)
            {
                return this.Pen(color, 1);
            }

            public ICanvasContext Pen(Color color, int width)
            {
                // One-argument Pen forwards a width of 1; rounded joins soften corners where
                // DrawLines meets segments.
                return this.Set(
                    ref this.parent.pen,
                    new Pen(color, width) { LineJoin = LineJoin.Round});
            }

            public ICanvasContext Pen(Color color, int width, float[] dashPattern)
            {
                // With a custom dash style, GDI+ reads each DashPattern entry as a multiple of the
                // pen width.
                return this.Set(
                    ref this.parent.pen,
                    new Pen(color, width) { DashStyle = DashStyle.Custom, DashPattern = dashPattern });
            }

            public ICanvasContext AndFont(Font font)
            {
                return this.Set(ref this.parent.font, font);
            }

            public ICanvasContext Brush(Color color)
            {
                return this.Set<Brush>(
                    ref this.parent.brush,
                    new SolidBrush(color));
            }

            public ICanvasContext Brush(Brush brush)
            {
                // A brush passed here is disposed when the context ends unless it is the very
                // instance that was active before.
                return this.Set(
                    ref this.parent.brush,
                    brush);
            }

            public ICanvasContext AndPen(Color color)
            {
                // The And-prefixed methods forward unchanged to Pen and Brush for fluent chains.
                return this.Pen(color);
            }

            public ICanvasContext AndPen(Color color, int width)
            {
                return this.Pen(color, width);
            }

            public ICanvasContext AndPen(Color color, int width, float[] dashPattern)
            {
                return this.Pen(color, width, dashPattern);
            }

            public ICanvasContext AndBrush(Color color)
            {
                return this.Brush(color);
            }

            public ICanvasContext Color(Color color)
            {
                // The color is wrapped in ContextColor so it meets the IDisposable constraint of
                // Set and Unset.
                return this.Set(
                    ref this.parent.color,
                    new ContextColor(color));
            }

            public ICanvasContext AndBrush(Brush brush)
            {
                return this.Brush(brush);
            }

            private CanvasContext Set<T>(ref T field, T value)
                where T : class, IDisposable
            {
                // The replaced value is not disposed here; only the value present when the context
                // is disposed gets disposed.
                field = value;

                return this;
            }

            private static void Unset<T>(
                ref T o,
                T prev)
                where T : class, IDisposable
            {
                Unset(ref o, prev, true);
            }

            private static void Unset<T>(
                ref T o,
                T prev,
                bool dispose)
                where T : class, IDisposable
            {
                // Example: an outer context sets pen A, an inner With snapshots A and sets B; the
                // inner Dispose disposes B and restores A, leaving A intact for the outer scope.
                if (dispose)
                {
                    if (o != null && !ReferenceEquals(o, prev))
                    {
                        o.Dispose();
                    }
                }

                o = prev;
            }
        }

        /// <summary>
        /// Holds a Color as a disposable reference so it can travel through the same save and
        /// restore path as pens and brushes.
        /// </summary>
        private class ContextColor : IDisposable
        {
            public Color Color { get; private set; }

            public ContextColor(Color color)
            {
                this.Color = color;
            }

            public override bool Equals(object obj)
            {
                // Equality compares the wrapped colors, but Unset decides on ReferenceEquals, so
                // two wrappers of the same color still count as different there.
                return ((ContextColor)obj).Color.Equals(this.Color);
            }

            public void Dispose()
            {
                // Disposal clears the wrapper to Color.Empty.
                Color = Color.Empty;
            }

            public override int GetHashCode()
            {
                return Color.GetHashCode();
            }
        }
    }
}
