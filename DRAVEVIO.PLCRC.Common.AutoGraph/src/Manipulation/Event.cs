using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DRAVEVIO.PLCRC.Common.AutoGraph.Components;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
    /// <summary>
    /// A mouse event of a component: while it has subscribers, a gesture made by the factory is in the
    /// component's gestures, and making that gesture raises <see cref="Occured"/>.
    /// </summary>
    internal class Event : IAction
    {
        private readonly GraphComponent component;
        private readonly Func<Gesture> gestureFactory;
        private Gesture gesture;
        private EventHandler<MouseEventArgs> occured;

        public Event(GraphComponent component, Func<Gesture> gestureFactory)
        {
            this.component = component;
            this.gestureFactory = gestureFactory;
        }

        public event EventHandler<MouseEventArgs> Occured
        {
            add
            {
                if (occured == null)
                {
                    gesture = gestureFactory();
                    gesture.Actions.Add(this);
                    component.Gestures.Add(gesture);
                }
                occured += value;
            }
            remove
            {
                occured -= value;
                if (occured == null && gesture != null)
                {
                    component.Gestures.Remove(gesture);
                    gesture = null;
                }
            }
        }

        public void Acting(IEnumerable<GestureInfo> history)
        {
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            var last = history.Last();
            var handler = occured;
            if (handler != null)
                handler(component, new MouseEventArgs(last.Buttons, 1, last.Location.X, last.Location.Y, 0));
        }
    }
}
