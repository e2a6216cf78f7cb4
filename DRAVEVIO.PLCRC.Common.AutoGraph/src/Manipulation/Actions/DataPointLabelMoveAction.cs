using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;
using DRAVEVIO.PLCRC.Common.AutoGraph.Curves;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Drags a data point label: its position follows the pointer.
    /// </summary>
    public class DataPointLabelMoveAction : IAction
    {
        private readonly DataPointLabel label;
        private Point? start;

        public DataPointLabelMoveAction(DataPointLabel label)
        {
            this.label = label;
        }

        public void Acting(IEnumerable<GestureInfo> history)
        {
            var x = label.Viewport.XTransformation;
            var y = label.Viewport.YTransformation;
            if (!start.HasValue)
                start = new Point(x.ValueToPixel(label.Position.X), y.ValueToPixel(label.Position.Y));
            Point first = history.First().Location, last = history.Last().Location;
            label.Position = new DataPoint(x.PixelToValue(start.Value.X + last.X - first.X), y.PixelToValue(start.Value.Y + last.Y - first.Y));
            label.Invalidate();
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            Acting(history);
            start = null;
        }
    }
}
