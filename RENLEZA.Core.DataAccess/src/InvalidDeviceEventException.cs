using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.DataAccess
{
    /// <summary>
    /// A device event asked for is unknown or not unique in the database.
    /// </summary>
    [Serializable]
    public class InvalidDeviceEventException : ControlTerminalException
    {
        public InvalidDeviceEventException(string message) : base(message)
        {
        }
    }
}
