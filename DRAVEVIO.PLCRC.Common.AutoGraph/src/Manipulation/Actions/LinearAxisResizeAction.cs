using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Shifts the range of a linear axis, or stretches it so that the value under the pointer at the
    /// start of the drag follows the pointer while the other end stays.
    /// </summary>
    public class LinearAxisResizeAction : AxisResizeAction
    {
        private Range startRange;
        private Transformation startScale;

        public LinearAxisResizeAction(Axis axis)
            : base(axis)
        {
        }

        protected override void Begin()
        {
            startRange = new Range(Axis.InternalMinimum, Axis.InternalMaximum);
            startScale = Axis.GetScale(Axis.Bounds);
        }

        protected override void Resize(AxisRegions region, int startPixel, int pixel)
        {
            double value = startScale.PixelToValue(startPixel);
            double min = startRange.Minimum, max = startRange.Maximum;
            double pixelMin = Axis.AxisInfo.PixelMinimum, pixelMax = Axis.AxisInfo.PixelMaximum;
            switch (region)
            {
                case AxisRegions.Shift:
                    double delta = value - startScale.PixelToValue(pixel);
                    min += delta;
                    max += delta;
                    break;
                case AxisRegions.ResizeMin:
                    if (pixel == pixelMax) return;
                    min = max + (pixelMin - pixelMax) * (value - max) / (pixel - pixelMax);
                    break;
                case AxisRegions.ResizeMax:
                    if (pixel == pixelMin) return;
                    max = min + (pixelMax - pixelMin) * (value - min) / (pixel - pixelMin);
                    break;
                default:
                    return;
            }
            if (min < max)
                Axis.SetAxisRangeInternal(min, max, false);
        }

        protected override void OnSucceded()
        {
            OnSucceded(new Range(Axis.InternalMinimum, Axis.InternalMaximum));
        }

        protected virtual void OnSucceded(Range axisRange)
        {
        }
    }
}
