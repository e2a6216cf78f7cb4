using System;
using System.Collections.Generic;

namespace DRAVEVIO.PLCRC.Common.AutoGraph.Manipulation.Actions
{
    /// <summary>
    /// Runs a delegate when its gesture is made.
    /// </summary>
    public class DelegateAction : IAction
    {
        private readonly Action action;

        public DelegateAction(Action action)
        {
            this.action = action;
        }

        public void Acting(IEnumerable<GestureInfo> history)
        {
        }

        public void Act(IEnumerable<GestureInfo> history)
        {
            action();
        }
    }
}
