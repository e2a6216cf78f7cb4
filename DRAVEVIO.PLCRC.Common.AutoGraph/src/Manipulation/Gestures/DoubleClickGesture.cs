using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures
{
    public class DoubleClickGesture : Gesture
    {
        public DoubleClickGesture(params IAction[] actions)
            : base(actions)
        {
            MouseButtons = MouseButtons.Left;
        }

        public MouseButtons MouseButtons { get; set; }

        public override bool CanAct(IEnumerable<GestureInfo> history)
        {
            return history.Any(x => x.Action == GestureAction.MouseDoubleClick && (x.Buttons & MouseButtons) != 0);
        }
    }
}
