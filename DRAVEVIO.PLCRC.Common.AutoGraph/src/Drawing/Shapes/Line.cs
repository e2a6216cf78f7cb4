using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    /// <summary>
    /// A straight line from <see cref="Start"/> to <see cref="End"/>.
    /// </summary>
    public class Line : Shape
    {
        public Point Start { get; set; }

        public Point End { get; set; }

        public override void DrawOutline(ICanvas canvas)
        {
            canvas.DrawLine(Start, End);
        }

        public override void DrawInside(ICanvas canvas)
        {
            DrawOutline(canvas);
        }

        public override bool IsOver(Point point)
        {
            double dx = End.X - Start.X, dy = End.Y - Start.Y;
            double length = System.Math.Sqrt(dx * dx + dy * dy);
            if (length == 0)
                return MathEx.Distance(Start, point) <= 1;
            double t = ((point.X - Start.X) * dx + (point.Y - Start.Y) * dy) / (length * length);
            double distance = System.Math.Abs((point.X - Start.X) * dy - (point.Y - Start.Y) * dx) / length;
            return t >= 0 && t <= 1 && distance <= 1 + Size;
        }
    }
}
