using System.Collections.Generic;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a transient recorder data provider.
    /// </summary>
    public interface ITransientRecorderProvider
    {
        /// <summary>
        /// Gets an enumeration over the available transient recorder modules.
        /// </summary>
        IEnumerable<ITransientRecorder> TransientRecorders { get; }

        /// <summary>
        /// Called to initialize the provider.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Called to reload the data management into the last valid configuration.
        /// </summary>
        void Reload();

        /// <summary>
        /// Called to get the trigger and cancel channel signal ID's.
        /// </summary>
        int GetTransRecTriggerChannel(TransRecTriggerChannel channel);

        /// <summary>
        /// Gets a instance corresponding to the transient recorder module with the given identification.
        /// </summary>
        /// <param name="id">The unique identifier of the transient recorder module.</param>
        /// <returns>The requested transient recorder module instance.</returns>
        ITransientRecorder GetTransientRecorder(uint id);

        /// <summary>
        /// Called to update the system configuration according to an internal configuration instance.
        /// </summary>
        void UpdateConfiguration();
    }
}
