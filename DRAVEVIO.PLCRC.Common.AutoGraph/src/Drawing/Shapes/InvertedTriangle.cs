/*
 * Triangle marker with its single vertex at Position.Y + Size and its base edge at Position.Y -
 * Size; e.g. Position (20,20), Size 5 gives (20,25), (15,15), (25,15).
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    public class InvertedTriangle : TriangleBase
    {
        protected override Point[] GetPeaks()
        {
            Point a, b, c;
            a = new Point(Position.X, Position.Y + Size);
            b = new Point(Position.X - Size, Position.Y - Size);
            c = new Point(Position.X + Size, Position.Y - Size);

            return new[] { a, b, c };
        }
    }
}
