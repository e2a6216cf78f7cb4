using System;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Util
{
    /// <summary>
    /// Static check for errors. Static implementation of <see cref="PecSoapExceptionCheckNonStatic"/>
    /// </summary>
    internal static class PecSoapExceptionCheck
    {
        /// <summary>
        /// Occurs when [PEC Soap exception event].
        /// </summary>
        public static event EventHandler<PecSoapExceptionEventArgs> PecSoapExceptionEvent
        {
            add { Instance.PecSoapExceptionEvent += value; }
            remove { Instance.PecSoapExceptionEvent -= value; }
        }

        private static readonly PecSoapExceptionCheckNonStatic Instance;

        static PecSoapExceptionCheck()
        {
            Instance = new PecSoapExceptionCheckNonStatic();
        }

        /// <summary>
        /// Analyzes the exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="pecManager">Description of PECManager.</param>
        public static void AnalyzeException(Exception exception, PecManager pecManager)
        {
            Instance.AnalyzeError(exception, pecManager);
        }

        /// <summary>
        /// Analyzes the exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="deviceName">Description of device</param>
        public static void AnalyzeException(Exception exception, string deviceName)
        {
            Instance.AnalyzeError(exception, deviceName);
        }
    }
}
