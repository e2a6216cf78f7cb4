/*
 * Draws the given shape as an outline at every cursor indicator that has a data point, and reports
 * a hit when the position lies over any of them. One shape object is reused: its Size comes from
 * IndicatorsSize once per call and its Position moves to each indicator in turn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Cursors;
using DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes;
using System.Linq;
using System.Collections.Generic;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Cursors
{
    /// <summary>
    /// Represents a <see cref="ICursorStyle"/> that draws the specified
    /// <see cref="Shape"/> at the position of each of the cursor's indicators.
    /// </summary>
    public class CursorIndicatorShape : CursorStyle
    {
        private readonly Shape indicatorShape;

        public CursorIndicatorShape(
            Shape indicatorShape)
        {
            if(indicatorShape == null)
            {
                throw new ArgumentNullException("indicatorShape");
            }
            this.indicatorShape = indicatorShape;
        }

        protected override void Draw(ICanvas canvas, SingleCursor cursor)
        {
            // The context sets pen and brush to the fore color and restores the canvas's earlier
            // tools when disposed.
            using (canvas.With
                            .Pen(cursor.ForeColor)
                            .AndBrush(cursor.ForeColor))
            {
                
                this.indicatorShape.Size = cursor.IndicatorsSize;

                this.DrawIndicators(canvas, cursor.Indicators);
            }
        }

        private void DrawIndicators(
            ICanvas canvas,
            IEnumerable<CursorIndicator> indicatgros)
        {
            // Indicators whose DataPoint is empty are skipped both when drawing and when hit
            // testing, so they are neither visible nor clickable.
            foreach (var indicatpr in indicatgros.Where(indicator => !indicator.DataPoint.IsEmpty))
            {
                this.indicatorShape.Position = indicatpr.ToPoint();
                this.indicatorShape.DrawOutline(canvas);
            }
        }

        public override bool HitTest(
            SingleCursor cursor,
            Point position)
        {
            
            this.indicatorShape.Size = cursor.IndicatorsSize;

            // Returns true at the first indicator under the position; with no indicators, or only
            // empty ones, the result is false.
            foreach (var indicator in cursor.Indicators.Where(i => !i.DataPoint.IsEmpty))
            {
                this.indicatorShape.Position = indicator.ToPoint();
                if (this.indicatorShape.IsOver(position))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
