/*
 * Custom exception type with the usual three constructors: no arguments, a message, or a message
 * plus the wrapped inner exception.
 */
using System;

namespace PECConfigurator.PecScanner.BL
{
    public class PecScannerException : Exception
    {
        public PecScannerException()
        {
        }

        public PecScannerException(string message)
            : base(message)
        {
        }

        public PecScannerException(string message, Exception exception)
            : base(message, exception)
        {
        }
    }
}
