using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures
{
    /// <summary>
    /// A click: a button pressed and released without a drag and without a double click.
    /// </summary>
    public class ClickGestures : Gesture
    {
        public ClickGestures(params IAction[] actions)
            : base(actions)
        {
            MouseButtons = MouseButtons.Left;
        }

        public MouseButtons MouseButtons { get; set; }

        public override bool CanAct(IEnumerable<GestureInfo> history)
        {
            var first = history.FirstOrDefault();
            var last = history.LastOrDefault();
            return first != null && first.Action == GestureAction.MouseDown && last.Action == GestureAction.MouseUp
                   && (first.Buttons & MouseButtons) != 0
                   && history.All(x => x.Action != GestureAction.MouseDoubleClick)
                   && MathEx.Distance(first.Location, last.Location) <= 2;
        }
    }
}
