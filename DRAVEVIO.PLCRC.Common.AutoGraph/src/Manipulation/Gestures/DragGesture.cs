/*
 * Recognises a mouse drag: the gesture applies once the same button set is held at the first and
 * latest recorded events and the pointer has moved more than MinimumDragDistance between them.
 */
using System.Linq;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Gestures
{
    public class DragGesture : Gesture
    {
        public MouseButtons MouseButtons { get; set; }
        public int MinimumDragDistance { get; set; }

        /// <summary>
        /// Defaults to the left button and a threshold of 2, so a movement must exceed a distance
        /// of 2 before any action fires.
        /// </summary>
        public DragGesture(params IAction[] actions)
            : this(MouseButtons.Left, 2, actions)
        {
        }

        public DragGesture(MouseButtons mouseButton, params IAction[] actions)
            : this(mouseButton, 2, actions)
        {
        }
        
        public DragGesture(MouseButtons mouseButton, int minimumDistance, params IAction[] actions)
            : base(actions)
          {
            this.MouseButtons = mouseButton;
            this.MinimumDragDistance = minimumDistance;
        }

        public override bool CanAct(System.Collections.Generic.IEnumerable<GestureInfo> history)
        {
            if (!history.Any())
                return false;

            var first = history.First();
            var last = history.Last();

            // A single-entry history has first and last as the same object, which cannot be a drag
            // yet.
            if ((object)first == (object)last)
                return false;

            // Buttons are compared for equality, so pressing another button together with the
            // configured one does not match.
            return first.Buttons == MouseButtons &&
                last.Buttons == MouseButtons &&
                   MathEx.Distance(first.Location, last.Location) > MinimumDragDistance;
        }

    }
}
