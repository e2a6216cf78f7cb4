using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Device.Identification;
#pragma warning disable 1591

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a transient recorder functionality.
    /// </summary>
    public interface ITransientRecorder
    {
        /// <summary>
        /// The identifier for this recorder.
        /// </summary>
        uint Id { get; }

        TransRec TransientRecorderConfiguration { get; }

        /// <summary>
        /// Called to initialize the provider.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Configures the transient recorder using the standard method.
        /// </summary>
        void Configure(TransRecConfigStd sampleConfig);

        /// <summary>
        /// Configures the transient recorder using the customized method, which has extended capabilities and introduces the usage of a specific set of signals.
        /// </summary>
        void Configure(TransRecConfigCfg configCfg);

        /// <summary>
        /// Clears the transient recorder.
        /// </summary>
        void ClearTransientRecorder();

        /// <summary>
        /// Triggers the transient recorder.
        /// </summary>
        void TriggerTransientRecorder();

        /// <summary>
        /// Cancels an on-going recording in the transient recorder.
        /// </summary>
        void CancelTransientRecorder();

        /// <summary>
        /// Gets the actual reading from the transient recorder.
        /// </summary>
        /// <param name="id">Identifier of the recorder file, which is part of the response to the trigger function.</param>
        TransRecRecord ReadTransientRecord(uint id);
    }
}
