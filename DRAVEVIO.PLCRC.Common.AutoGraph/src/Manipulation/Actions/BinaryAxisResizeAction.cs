using System;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Moves the bit curves of a binary axis up and down (shift region) or changes their height
    /// (resize region).
    /// </summary>
    public class BinaryAxisResizeAction : AxisResizeAction
    {
        private readonly YBinaryAxis axis;
        private double startScale;
        private double startShift;

        public BinaryAxisResizeAction(YBinaryAxis axis)
            : base(axis)
        {
            this.axis = axis;
        }

        protected override void Begin()
        {
            startScale = axis.Scale;
            startShift = axis.Shift;
        }

        protected override void Resize(AxisRegions region, int startPixel, int pixel)
        {
            if (region == AxisRegions.Shift)
                axis.Shift = startShift + pixel - startPixel;
            else if (region != AxisRegions.None)
                axis.Scale = Math.Max(0.1, startScale + (startPixel - pixel) / (double)axis.BitHight);
            axis.Invalidate();
        }

        protected override void OnSucceded()
        {
        }
    }
}
