using System.Drawing;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using ContentAlignment = DRAVEVIO.PLCRC.Common.AutoGraph.Components.ContentAlignment;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Layouts.Labels
{
    /// <summary>
    /// Places a data point label at its data position, on the side of it its TextAlign names
    /// (Top: above, Bottom: below, Left: to the left, Right: to the right; Middle/Center: centred).
    /// </summary>
    public class FreeDataPointLabelLayoutManager : DataPointLabelLayoutManager
    {
        protected override void DoLayout(ICanvas measure, DataPointLabel dataPointLabel)
        {
            dataPointLabel.Bounds = new Rectangle(ComputeLocation(dataPointLabel), Size);
        }

        protected virtual Point ComputeLocation(DataPointLabel dataPointLabel)
        {
            var position = dataPointLabel.Position;
            int x = dataPointLabel.Viewport.XTransformation.ValueToPixel(position.X);
            int y = position.IsEmpty ? dataPointLabel.Viewport.Bounds.Top : dataPointLabel.Viewport.YTransformation.ValueToPixel(position.Y);
            var align = dataPointLabel.TextAlign;

            if ((align & ContentAlignment.Top) != 0)
                y -= Size.Height;
            else if ((align & ContentAlignment.Bottom) == 0)
                y -= Size.Height / 2;

            if ((align & ContentAlignment.Left) != 0)
                x -= Size.Width;
            else if ((align & ContentAlignment.Right) == 0)
                x -= Size.Width / 2;

            return new Point(x, y);
        }
    }
}
