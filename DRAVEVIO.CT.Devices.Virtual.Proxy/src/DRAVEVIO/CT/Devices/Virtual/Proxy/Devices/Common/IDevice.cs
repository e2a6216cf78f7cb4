using System;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    public interface IDevice : IDisposable
    {
        /// <summary>
        /// Gets the instance to the event provider for the device.
        /// </summary>
        IEventProvider EventProvider { get; }

        /// <summary>
        /// Gets the instance to the system functionality provider.
        /// </summary>
        ISystemFunctionalityProvider SystemFunctionality { get; }

        /// <summary>
        /// Gets the object instance that disposes and reads the Info Buffer.
        /// </summary>
        IInfoBuffer InfoBuffer { get; }

        /// <summary>
        /// Gets the instance to the transient recorders provider.
        /// </summary>
        ITransientRecorderProvider TransientRecordersProvider { get; }

        /// <summary>
        /// Gets the instance to the trending recorders provider.
        /// </summary>
        ITrendingRecorderProvider TrendingRecordersProvider { get; }

        /// <summary>
        /// Gets the virtual device clock.
        /// </summary>
        /// <remarks>
        /// The clock instance can be derived to implement specific time-based control for the virtual time simulation.
        /// </remarks>
        IDeviceClock DeviceClock { get; }

        /// <summary>
        /// Gets the instance to the signal provider.
        /// </summary>
        /// <remarks>
        /// The signal provider component should be defined outside this interface in order to support a loosely coupled design.
        /// </remarks>
        ISignalProvider SignalsProvider { get; }

        /// <summary>
        /// Gets the instance to the time converter.
        /// </summary>
        ITimeConverter TimeConverter { get; }

        /// <summary>
        /// Called to perform a cold restart (boot).
        /// </summary>
        void Reboot();

        /// <summary>
        /// Called to stop the application.
        /// </summary>
        void StopApplication();

        /// <summary>
        /// Called to initialize the device.
        /// </summary>
        void Initialize();
    }
}
