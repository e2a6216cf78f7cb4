/*
 * Event arguments that carry one PecTargetEventType, set once in the constructor and read back
 * unchanged through EventType.
 */
using System;

namespace PECConfigurator.BL.Core.Target
{
    public class RaisePecTargetEventArgs : EventArgs
    {
        private readonly PecTargetEventType _eventType;

        public PecTargetEventType EventType
        {
            get { return _eventType; }
        }

        public RaisePecTargetEventArgs(PecTargetEventType eventType)
        {
            _eventType = eventType;
        }
    }
}
