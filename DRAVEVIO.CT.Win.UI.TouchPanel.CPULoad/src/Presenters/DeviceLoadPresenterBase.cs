/*
 * Buffers actions in a lock-guarded queue and runs them as one batch when Execute is called.
 */
using System.Collections.Generic;
using RENLEZA.Framework.Plugins.UI;

namespace DRAVEVIO.CT.Win.UI.TouchPanel.CPULoad.Presenters
{
    public class DeviceLoadPresenterBase
    {
              private readonly object _syncObj = new object();

        private readonly Queue<IAction> _queue = new Queue<IAction>();

        protected void Enqueue(IAction action)
        {
            lock (_syncObj)
            {
                _queue.Enqueue(action);
            }
        }

        protected void Execute()
        {
            IAction[] actions;
            lock (_syncObj)
            {
                // The queue is copied and cleared under the lock and the actions run outside it,
                // so any actions enqueued meanwhile wait for the next Execute.
                actions = _queue.ToArray();
                _queue.Clear();
            }

            foreach (var action in actions)
            {
                action.Execute();
            }
        }
    }
}
