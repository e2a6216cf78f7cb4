/*
 * Base for point markers: Size and Position place the marker, and subclasses draw fill and outline
 * and hit-test from them; Category groups both in a property grid.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using System.ComponentModel;
using System.Drawing;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Shapes
{
    public abstract class Shape
    {
        [Category("Appearance")]
        public int Size { get; set; }

        [Category("Appearance")]
        public Point Position { get; set; }

        public abstract void DrawOutline(ICanvas canvas);

        public abstract void DrawInside(ICanvas canvas);

        public abstract bool IsOver(Point point);
    }
}
