using System.Collections.Generic;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents  a trend recorder provider.
    /// </summary>
    public interface ITrendingRecorderProvider
    {
        /// <summary>
        /// Gets an enumeration over the available trending recorder modules.
        /// </summary>
        IEnumerable<ITrendingRecorder> TrendingRecoders { get; }

        /// <summary>
        /// Called to initialize the provider.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Called to reload the data management into the last valid configuration.
        /// </summary>
        void Reload();

        /// <summary>
        /// Gets a instance corresponding to the trending recorder module with the given identification.
        /// </summary>
        /// <param name="id">The unique identifier of the trending recorder module.</param>
        /// <returns>The requested trending recorder module instance.</returns>
        ITrendingRecorder GetTrendingRecoder(uint id);
    }
}
