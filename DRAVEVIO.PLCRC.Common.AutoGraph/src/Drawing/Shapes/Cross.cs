/*
 * Marker drawn as two crossing lines of length 2 × Size through Position, with nothing filled; hit
 * testing checks a thin band around each line.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    public class Cross : Shape
    {
        public override void DrawOutline(ICanvas canvas)
        {
            int x, y;
            x = Position.X;
            y = Position.Y;

            canvas.DrawLine(x - Size, y, x + Size, y);
            canvas.DrawLine(x, y + Size, x, y - Size);
        }

        public override void DrawInside(ICanvas canvas)
        {
        }

        public override bool IsOver(Point point)
        {
            return IsOverHorizontalLine(point) || IsOverVerticalLine(point);
        }

        /// <summary>
        /// Band is X within Position.X ± (Size + 1) and Y within Position.Y ± 1; e.g. Position
        /// (10,10), Size 4 accepts (15,11).
        /// </summary>
        protected bool IsOverHorizontalLine(Point point)
        {
            if (IsBeetween(point.X, Position.X - Size - 1, Position.X + Size + 1))
            {
                return IsBeetween(point.Y, Position.Y - 1, Position.Y + 1);
            }

            return false;
        }

        /// <summary>
        /// Band is Y within Position.Y ± Size and X within Position.X ± 1, with no extra pixel
        /// along the line.
        /// </summary>
        protected bool IsOverVerticalLine(Point point)
        {
            if (IsBeetween(point.Y, Position.Y - Size, Position.Y + Size))
            {
                return IsBeetween(point.X, Position.X - 1, Position.X + 1);
            }

            return false;
        }

        private static bool IsBeetween(double value, double low, double high)
        {
            return IsBeetween(value, low, high, 0);
        }

        /// <summary>
        /// Inclusive at both ends after widening each by margin.
        /// </summary>
        private static bool IsBeetween(double value, double low, double high, double margin)
        {
            return (value >= low - margin) && (value <= high + margin);
        }
    }
}
