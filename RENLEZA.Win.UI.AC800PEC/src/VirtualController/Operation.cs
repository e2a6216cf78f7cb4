using System;
using PECConfigurator.BL.Core;

namespace RENLEZA.Win.UI.AC800PEC.VirtualController
{
    /// <summary>An operation the OperationRunner runs, telling its progress to the status panel.</summary>
    internal abstract class Operation : IOperation
    {
        public event EventHandler<StatusControlEventArgs> StatusControlEvent;

        public abstract void Execute();

        protected void RaiseStatusControlEvent(StatusControlEventType eventType, string identification, int value,
            string informationText, string toolTipText, bool hideProgressControl)
        {
            var handler = StatusControlEvent;
            if (handler != null)
                handler(this, new StatusControlEventArgs(eventType, identification, value, informationText, toolTipText, hideProgressControl));
        }
    }
}
