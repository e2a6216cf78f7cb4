using System.Collections.Generic;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    public interface ISignal : System.IDisposable
    {
        /// <summary>
        /// Called to initialize the instance of a interface.
        /// </summary>
        /// <remarks>The designed use of this method is to be built-in within the factory method responsible for the described interface.</remarks>
        void Initialize();

        /// <summary>
        /// Called to reload the object from its storage.
        /// </summary>
        void Reload();

        /// <summary>
        /// Gets basic information that describes the signal instance.
        /// </summary>
        SignalInfo SignalInfo { get; }

        /// <summary>
        /// Gets the value of the signal at the given time.
        /// </summary>
        /// <param name="timestamp">The reference time.</param>
        /// <returns>The current value of the signal.</returns>
        double GetValue(System.DateTime timestamp);

        /// <summary>
        /// Sets the value of the signal at the specified time.
        /// </summary>
        /// <param name="timestamp">The time.</param>
        /// <param name="value">The value to be set.</param>
        /// <returns>The signal set value.</returns>
        double SetValue(System.DateTime timestamp, double value);
        
        /// <summary>
        /// Stores the signal value for the current time.
        /// </summary>
        /// <returns>Boolean value indicating whether the operation was executed successfully or not.</returns>
        bool StoreSignal();
    }

    public interface ISignalProvider
    {
        /// <summary>
        /// Called to initialize the signal provider.
        /// </summary>
        /// <remarks>The designed use of this method is to be built-in within the factory method responsible for the described interface.</remarks>
        void Initialize();

        /// <summary>
        /// Called to reload the object from its storage.
        /// </summary>
        void Reload();

        ISignal GetSignal(uint id);
        ISignal GetSignal(uint id, bool coldRetain);
        SignalsInfo GetAllSignals(bool sigInputSignals, uint sigStartSignalId);

        IEnumerable<ISignal> Signals { get; }
    }
}
