using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Util.Properties
{
    /// <summary>
    /// Raised when a <see cref="CTProperty"/> cannot be found, assigned or converted.
    /// </summary>
    [Serializable]
    public class PropertyException : ControlTerminalException
    {
        public PropertyException(string message) : base(message)
        {
        }

        public PropertyException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
