namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Holds the SOAP configuration
    /// </summary>
    internal static class SoapConfiguration
    {
        private static bool useSaveMode = true;

        /// <summary>
        /// Holds a boolean indicating, if save mode is used or not.
        /// </summary>
        public static bool UseSaveMode
        {
            get { return useSaveMode; }
            set { useSaveMode = value; }
        }

        public static int MaxPendingReadRequests
        {
            get { return 5; }
        }
    }
}
