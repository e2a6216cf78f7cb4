/*
 * Draws the span between a base cursor and each of its sub cursors as a dashed horizontal line,
 * optionally labelled with the distance. Each sub cursor gets its own row, offset from the graph's
 * top by one more text height. DrawContent stores the pixel ends of a span in StartPoint and
 * EndPoint, then calls DrawIntervalLine and DrawLabel, which read those properties. Overrides can
 * rely on them only during those calls. Subclasses change the label text by overriding
 * FormatDataDistance.
 */
using System;
using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    public class HierarchyValueCursorStyle: CursorStyle
    {
        private readonly float[] intervalLinePattern = new float[] { 2.0f, 4.0f };
        protected Point StartPoint { get; private set; }
        protected Point EndPoint { get; private set; }
        /// <summary>
        /// Format string read by subclasses; the base FormatDataDistance ignores it.
        /// </summary>
        public string Format { get; set; }
        public bool DrawingLabel { get; set; }

        public HierarchyValueCursorStyle()
        {
            DrawingLabel = true;
        }

        protected override void Draw(ICanvas canvas, SingleCursor cursor)
        {
            using (canvas.With.Pen(cursor.ForeColor, linePenThickness: 1, dashPattern: intervalLinePattern)
                              .AndBrush(cursor.ForeColor)
                              .AndFont(cursor.Font))
            {
                DrawContent(canvas, cursor);
            }
        }

        private void DrawContent(ICanvas canvas, SingleCursor cursor)
        {
            var graph = cursor.Graph;
            var transformation = graph.XAxis.GetScale(graph.XAxis.Bounds);
            int x1 = transformation.ValueToPixel(cursor.Position);
            // Row number for the current span: with a 12 px text height and Bounds.Y of 10, rows
            // land at y 22, 34, 46.
            int level = 1;

            foreach (var subCursor in cursor.SubCursors)
            {
                int x2 = transformation.ValueToPixel(subCursor.Position);
                int charHeight = canvas.MeasureString("000").ToSize().Height;
                int y = charHeight * level + graph.Bounds.Y;

                StartPoint = new Point(x1, y);
                EndPoint = new Point(x2, y);

                DrawIntervalLine(canvas, cursor, subCursor);

                if (DrawingLabel)
                    DrawLabel(canvas, cursor, subCursor);

                level++;
            }
        }

        protected virtual void DrawIntervalLine(ICanvas canvas, SingleCursor baseCursor, SingleCursor subCursor)
        {
            canvas.DrawLine(StartPoint.X, StartPoint.Y, EndPoint.X, EndPoint.Y);
        }

        protected virtual void DrawLabel(ICanvas canvas, SingleCursor baseCursor, SingleCursor subCursor)
        {
            var pixelDistance = Math.Abs(StartPoint.X - EndPoint.X);
            var dataDistance = Math.Abs(baseCursor.Position - subCursor.Position);

            string value = FormatDataDistance(dataDistance);

            canvas.DrawString(value, StringFormat.GenericDefault, s =>
            {
                var loc = this.StartPoint;
                // Centres the label over the span and lifts it one text height above the line;
                // pixelDistance / 2 is integer division.
                return new PointF(Math.Min(loc.X, EndPoint.X) + pixelDistance / 2 - s.Width / 2, StartPoint.Y - s.Height);
            });
        }

        protected virtual string FormatDataDistance(double dataDistance)
        {
            return dataDistance.ToString();
        }
    }
}
