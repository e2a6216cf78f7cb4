using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Axes;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Drags an axis: the axis region where the drag starts (see <see cref="AxisInfo"/>) decides
    /// whether the minimum end, the maximum end or the whole range follows the pointer.
    /// </summary>
    public abstract class AxisResizeAction : IAction
    {
        private bool started;
        private AxisRegions region;

        protected AxisResizeAction(Axis axis)
        {
            Axis = axis;
        }

        public Axis Axis { get; private set; }

        public void Acting(IEnumerable<GestureInfo> history)
        {
            Move(history);
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            Move(history);
            started = false;
            OnSucceded();
        }

        private void Move(IEnumerable<GestureInfo> history)
        {
            var first = history.First();
            if (!started)
            {
                started = true;
                region = Axis.AxisInfo.ResolveRegion(first.Location);
                Begin();
            }
            Resize(region, Axis.AxisInfo.PositionSelector(first.Location), Axis.AxisInfo.PositionSelector(history.Last().Location));
        }

        /// <summary>Takes the state the drag starts from.</summary>
        protected abstract void Begin();

        /// <summary>Applies the drag from the start pixel to the current pixel.</summary>
        protected abstract void Resize(AxisRegions region, int startPixel, int pixel);

        protected abstract void OnSucceded();
    }
}
