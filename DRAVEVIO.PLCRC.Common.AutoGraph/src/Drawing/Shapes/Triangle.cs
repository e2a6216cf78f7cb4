using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    /// <summary>
    /// A triangle pointing up, centred on the position.
    /// </summary>
    public class Triangle : TriangleBase
    {
        protected override Point[] GetPeaks()
        {
            return new[]
            {
                new Point(Position.X, Position.Y - Size),
                new Point(Position.X - Size, Position.Y + Size),
                new Point(Position.X + Size, Position.Y + Size)
            };
        }
    }
}
