/*
 * Fills the label's bounds, with pen, brush and font set from the label's fore color, border size,
 * background and font.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Labels
{
    public class LabelBackground : LabelStyle
    {
        protected override void Draw(ICanvas canvas, Components.Label label)
        {
            using (canvas.With.Pen(label.ForeColor, label.BorderSize).AndBrush(label.Background).AndFont(label.Font))
            {
                canvas.FillRectangle(label.Bounds);
            }
        }
    }
}
