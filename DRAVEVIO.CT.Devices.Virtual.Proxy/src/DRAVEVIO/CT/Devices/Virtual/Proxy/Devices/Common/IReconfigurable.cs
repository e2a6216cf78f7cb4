namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a reconfigurable aspect-like element.
    /// </summary>
    public interface IReconfigurable<in TConfiguration>
    {
        /// <summary>
        /// Called to reconfigure the element.
        /// </summary>
        /// <param name="configuration">The new configuration/designing description.</param>
        void Reconfigure(TConfiguration configuration);
    }
}
