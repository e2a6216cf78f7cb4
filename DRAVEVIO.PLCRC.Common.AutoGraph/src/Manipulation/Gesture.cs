using System.Collections.Generic;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation
{
    /// <summary>
    /// A mouse gesture recognised from the gesture history; its actions run while and when it is made.
    /// </summary>
    public abstract class Gesture : IGesture
    {
        protected Gesture(params IAction[] actions)
        {
            Actions = new ActionCollection();
            Actions.AddRange(actions);
        }

        public ActionCollection Actions { get; private set; }

        public abstract bool CanAct(IEnumerable<GestureInfo> history);
    }
}
