using System;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util
{
    /// <summary>
    /// Wrapper for having a non-static class behaves like it was static.
    /// </summary>
    internal class StaticExceptionCheckerWrapper : IExceptionAnalyzer
    {
        /// <summary>
        /// Analyzes the error.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="pecManager">The pec manager.</param>
        public void AnalyzeError(Exception error, PecManager pecManager)
        {
            PecSoapExceptionCheck.AnalyzeException(error, pecManager);
        }
    }
}
