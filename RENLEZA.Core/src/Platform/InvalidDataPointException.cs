using System;
using RENLEZA.Core.Exceptions;

namespace RENLEZA.Core.Platform
{
    /// <summary>
    /// This exception is thrown when attempting to make an action on a data point which the system
    /// does not recognize. For example requesting values for a non-existing data point. Most methods
    /// which throw this exception also have overloads where it is possible to specify another
    /// behavior.
    /// </summary>
    public class InvalidDataPointException : ControlTerminalException
    {
        /// <summary>
        /// Method SetValue is not invalid but if this class is used the data point ID is outside the range
        /// of the collection.
        /// Throws invalid data point exception.
        /// </summary>
        public const int InvalidUsageOfThisClassDataPointId = -2147483648;

        /// <summary>
        /// The data point id which caused the exception.
        /// </summary>
        private readonly int _dataPointId;

        public int DataPointId
        {
            get { return _dataPointId; }
        }

        public InvalidDataPointException(int dataPointId)
        {
            _dataPointId = dataPointId;
        }

        public InvalidDataPointException(int dataPointId, string message)
            : base(message)
        {
            _dataPointId = dataPointId;
        }

        public InvalidDataPointException(int dataPointId, string message, Exception innerException)
            : base(message, innerException)
        {
            _dataPointId = dataPointId;
        }
    }
}
