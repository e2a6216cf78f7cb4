namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Represents the time stamp source of the data point configuration file.
    /// </summary>
    public enum DPTimeStampSource
    {
        /// <summary>
        /// Undefined time stamp source
        /// </summary>
        Undefined,

        /// <summary>
        /// Time stamp from device
        /// </summary>
        Device,

        /// <summary>
        /// PC's time stamp
        /// </summary>
        PC
    }
}
