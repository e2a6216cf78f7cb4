using System;

namespace LansaLin.DA.TargetAccessException
{
    /// <summary>
    /// Base of the controller/archive access failures; callers catch it to report any access error.
    /// </summary>
    public class TargetException : Exception
    {
        public TargetException(string message) : base(message) { }
        public TargetException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>An unexpected failure inside the access layer.</summary>
    public class TargetInternalException : TargetException
    {
        public TargetInternalException(string message) : base(message) { }
        public TargetInternalException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>The target (controller or archive) cannot be reached.</summary>
    public class TargetNotAvailableException : TargetException
    {
        public TargetNotAvailableException(string message) : base(message) { }
        public TargetNotAvailableException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>A file or directory on the target does not exist or cannot be created.</summary>
    public class TargetFileNotAvailableException : TargetException
    {
        public TargetFileNotAvailableException(string message) : base(message) { }
        public TargetFileNotAvailableException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>The target does not offer the requested service (e.g. a SOAP call of another interface version).</summary>
    public class TargetServiceNotAvailableException : TargetException
    {
        public TargetServiceNotAvailableException(string message) : base(message) { }
        public TargetServiceNotAvailableException(string message, Exception innerException) : base(message, innerException) { }
    }
}
