/*
 * Abstract base for a simulated controller, generic over its configuration type. Initialize asks
 * eight factory methods for the parts (event, system functionality, info buffer, transient and
 * trend recorders, clock, signals and time converter), each given the same DeviceConfiguration. It
 * checks that none came back null, then initializes and publishes them through the properties, and
 * last starts the clock. Until Initialize has run, every part property is null, so callers such as
 * the SOAP contract must initialize the device first. Subclasses supply the parts, Reboot,
 * StopApplication and any disposal work.
 */
using System;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Utils;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public abstract class Device<TDeviceConfiguration> : IDevice, IDisposable
        where TDeviceConfiguration : class
    {
        public abstract TDeviceConfiguration DeviceConfiguration { get; }
        /// <summary>
        /// All factories run before any null check, and all checks run before any property is set,
        /// so a null from any factory throws with no part published. The ArgumentNullException
        /// carries the factory method's name as its parameter name; for example, a null clock gives
        /// "CreateDeviceClock". Only the event, system functionality, recorder and signal providers
        /// get an Initialize call; the info buffer, clock and time converter are stored as created.
        /// </summary>
        public virtual void Initialize()
        {
            var eventProvider = CreateEventProvider(this.DeviceConfiguration);
            var systemFunctionalityProvider = CreateSystemFunctionalityProvider(this.DeviceConfiguration);
            IInfoBuffer infoBuffer = CreateInfoBuffer(this.DeviceConfiguration);
            var transientRecorderProvider = CreateTransientRecorderProvider(this.DeviceConfiguration);
            var trendingRecorderProvider = CreateTrendingRecorderProvider(this.DeviceConfiguration);
            var deviceClock = CreateDeviceClock(this.DeviceConfiguration);
            var signalProvider = CreateSignalProvider(this.DeviceConfiguration);
            ITimeConverter timeConverter = CreateTimeConverter(this.DeviceConfiguration);
            if (eventProvider == null)
            {
                throw new ArgumentNullException("CreateEventProvider");
            }
            if (systemFunctionalityProvider == null)
            {
                throw new ArgumentNullException("CreateSystemFunctionalityProvider");
            }
            if (infoBuffer == null)
            {
                throw new ArgumentNullException("CreateInfoBuffer");
            }
            if (transientRecorderProvider == null)
            {
                throw new ArgumentNullException("CreateTransientRecorderProvider");
            }
            if (trendingRecorderProvider == null)
            {
                throw new ArgumentNullException("CreateTrendingRecorderProvider");
            }
            if (deviceClock == null)
            {
                throw new ArgumentNullException("CreateDeviceClock");
            }
            if (signalProvider == null)
            {
                throw new ArgumentNullException("CreateSignalProvider");
            }
            if (timeConverter == null)
            {
                throw new ArgumentNullException("CreateTimeConverter");
            }
            eventProvider.Initialize();
            this.EventProvider = eventProvider;
            systemFunctionalityProvider.Initialize();
            this.SystemFunctionality = systemFunctionalityProvider;
            this.InfoBuffer = infoBuffer;
            transientRecorderProvider.Initialize();
            this.TransientRecordersProvider = transientRecorderProvider;
            trendingRecorderProvider.Initialize();
            this.TrendingRecordersProvider = trendingRecorderProvider;
            this.DeviceClock = deviceClock;
            signalProvider.Initialize();
            this.SignalsProvider = signalProvider;
            this.TimeConverter = timeConverter;
            // Started last, after all parts are stored, so an exception from any earlier
            // Initialize call leaves the clock unstarted.
            this.DeviceClock.Start();
        }
        protected abstract IEventProvider CreateEventProvider(TDeviceConfiguration configuration);
        protected abstract ISystemFunctionalityProvider CreateSystemFunctionalityProvider(TDeviceConfiguration configuration);
        protected abstract IInfoBuffer CreateInfoBuffer(TDeviceConfiguration configuration);
        protected abstract ITransientRecorderProvider CreateTransientRecorderProvider(TDeviceConfiguration configuration);
        protected abstract ITrendingRecorderProvider CreateTrendingRecorderProvider(TDeviceConfiguration configuration);
        protected abstract IDeviceClock CreateDeviceClock(TDeviceConfiguration configuration);
        protected abstract ISignalProvider CreateSignalProvider(TDeviceConfiguration configuration);
        protected abstract ITimeConverter CreateTimeConverter(TDeviceConfiguration configuration);
        public abstract void Reboot();
        public abstract void StopApplication();
        /// <summary>
        /// These stay null until Initialize assigns them; the protected setters let subclasses
        /// replace a part.
        /// </summary>
        public IInfoBuffer InfoBuffer { get; protected set; }
        public ITransientRecorderProvider TransientRecordersProvider { get; protected set; }
        public ITrendingRecorderProvider TrendingRecordersProvider { get; protected set; }
        public IDeviceClock DeviceClock { get; protected set; }
        public ISignalProvider SignalsProvider { get; protected set; }
        public IEventProvider EventProvider { get; protected set; }
        public ISystemFunctionalityProvider SystemFunctionality { get; protected set; }
        public ITimeConverter TimeConverter { get; protected set; }
        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The base class holds nothing to release; subclasses override this, and Dispose() calls
        /// it with disposing set to true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Do nothing
        }
        #endregion
    }
}
