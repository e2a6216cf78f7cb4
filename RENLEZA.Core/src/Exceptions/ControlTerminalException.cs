using System;
using System.Runtime.Serialization;

namespace RENLEZA.Core.Exceptions
{
    /// <summary>
    /// Root of the exceptions raised by the core library.
    /// </summary>
    [Serializable]
    public class ControlTerminalException : Exception
    {
        public ControlTerminalException()
        {
        }

        public ControlTerminalException(string message) : base(message)
        {
        }

        public ControlTerminalException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ControlTerminalException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
