using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// Raised when a subscription cannot be added or is not known.
    /// </summary>
    [Serializable]
    public class SubscriptionException : ControlTerminalException
    {
        public SubscriptionException(string message) : base(message)
        {
        }

        public SubscriptionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
