using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    public class Square : Shape
    {
        public override void DrawOutline(ICanvas canvas)
        {
            canvas.DrawRectangle(GetBounds());
        }

        public override void DrawInside(ICanvas canvas)
        {
            canvas.FillRectangle(GetBounds());
        }

        public override bool IsOver(Point point)
        {
            return GetBounds().Contains(point);
        }

        protected Rectangle GetBounds()
        {
            return new Rectangle(Position.X - Size, Position.Y - Size, Size * 2, Size * 2);
        }
    }
}
