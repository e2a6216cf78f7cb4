/*
 * Marker drawn as a circle of radius Size around Position, filled and outlined within the same
 * square bounds.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using System;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    public class Circle : Shape
    {
        public override void DrawOutline(ICanvas canvas)
        {
            canvas.DrawEllipse(GetBounds());
        }

        public override void DrawInside(ICanvas canvas)
        {
            canvas.FillEllipse(GetBounds());
        }

        /// <summary>
        /// Hit test uses the bounding square, so its corners outside the circle also count.
        /// </summary>
        public override bool IsOver(Point p)
        {
            return GetBounds().Contains(p);
        }

        protected Rectangle GetBounds()
        {
            Point pos = Position;

            return new Rectangle(pos.X - Size, Position.Y - Size, Size * 2, Size * 2);
        }
    }
}
