using System;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    /// <summary>
    /// Represents a signal which is responsible for the simulation of the time flow of a virtual device.
    /// </summary>
    public interface IDeviceClock
    {
        /// <summary>
        /// Called to start the clock.
        /// </summary>
        /// <remarks>
        /// Shall do nothing if the clock is already running.
        /// The operation is considered synchronous.
        /// </remarks>
        void Start();

        /// <summary>
        /// Called to stop the clock.
        /// </summary>
        /// <remarks>
        /// Shall do nothing if the clock is already stopped.
        /// The operation is considered synchronous.
        /// </remarks>
        void Stop();

        /// <summary>
        /// 	Resets the clock to its starting value. Can be called in the clock running mode and further loaded with the new configuration such as a new start-up time.
        /// </summary>
        void Reset(DateTime initTime);

        /// <summary>
        /// Gets the value of the clock at the moment the method was called.
        /// </summary>
        /// <returns>The current date and time according to the running clock, respectively the UTC time of the clock is returned by this method.</returns>
        DateTime GetCurrentTimeUtc();

        /// <summary>
        ///  	Gets the start time of the clock. Can be called at both moments when the clock is running and when it is stopped.
        /// </summary>
        /// <returns>The date and time at which the clock was started, respectively the UTC time of the start motion is returned by this method.</returns>
        DateTime GetStartTime();

        /// <summary>
        /// Gets a value indicating whether the clock is running or not.
        /// </summary>
        bool IsRunning { get; }
    }
}
