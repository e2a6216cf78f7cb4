using System;

namespace RENLEZA.Core.Exceptions
{
    /// <summary>
    /// This exception is thrown when <see cref="IDataModelStore.GetDataPoint(string)"/> method is used with a
    /// qualified name that doesn't specify a registered data point.
    /// </summary>
    public class InvalidDataPointQualifiedNameException : ControlTerminalException
    {
        /// <summary>
        /// Qualified name which was used to query the back end.
        /// </summary>
        private readonly string _qualifiedName;

        public string QualifiedName
        {
            get { return _qualifiedName; }
        }

        public InvalidDataPointQualifiedNameException(string qualifiedName)
        {
            _qualifiedName = qualifiedName;
        }

        public InvalidDataPointQualifiedNameException(string qualifiedName, string message)
            : base(message)
        {
            _qualifiedName = qualifiedName;
        }

        public InvalidDataPointQualifiedNameException(string qualifiedName, string message, Exception innerException)
            : base(message, innerException)
        {
            _qualifiedName = qualifiedName;
        }
    }

}
