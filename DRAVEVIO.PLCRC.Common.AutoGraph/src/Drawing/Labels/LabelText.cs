/*
 * Draws the label's text inside its bounds with its string format, using ForeColor as the brush
 * and the label font; null or empty text draws nothing.
 */
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Drawing.Labels
{
    public class LabelText : LabelStyle
    {
        protected override void Draw(ICanvas canvas, Components.Label label)
        {
            if (string.IsNullOrEmpty(label.Text))
                return;

            using (canvas.With
                         .AndBrush(label.ForeColor)
                         .AndFont(label.Font))
            {
                canvas.DrawString(label.Text, label.StringFormat, label.Bounds);
            }
        }
    }
}
