namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a periodic signal.
    /// </summary>
    public interface IPeriodicSignal
    {
        #region Value properties

        /// <summary>
        /// Gets or sets the amplitude for the periodic signal.
        /// </summary>
        double Amplitude { get; set; }

        /// <summary>
        /// Gets or sets the center amplitude for the periodic signal.
        /// </summary>
        double CenterAmplitude { get; set; }

        /// <summary>
        /// Gets or sets the frequency for the periodic signal.
        /// </summary>
        double Frequency { get; set; }

        /// <summary>
        /// Gets or sets the phase for the periodic signal.
        /// </summary>
        double Phase { get; set; }

        #endregion
    }
}
