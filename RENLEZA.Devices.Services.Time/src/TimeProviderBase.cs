/*
 * Base for time providers that stores the device manager from InitService and leaves the
 * asynchronous get and set to subclasses, which report completion by calling the protected raise
 * methods.
 */
using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins.Devices;

namespace RENLEZA.Devices.Services.Time
{
    public abstract class TimeProviderBase : AlwaysAvailableService, ITimeProvider
    {
        /// <summary>
        /// Requires InitService to have run first, since it reads through DeviceManager.
        /// </summary>
        public string DeviceId
        {
            get { return DeviceManager.DeviceId; }
        }
        public IDeviceManager DeviceManager { get; protected set; }

        public DateTime TimeResponse { get; protected set; }

        public virtual void InitService(IDeviceManager deviceManager)
        {
            DeviceManager = deviceManager;
        }

        public event EventHandler<TimeEventArgs> TimeAvailable;
        protected void OnTimeAvailable(TimeEventArgs args)
        {
            // Copying the delegate first means an unsubscribe on another thread cannot null it
            // between the check and the call.
            EventHandler<TimeEventArgs> handler = TimeAvailable;
            if (handler != null)
                handler(this, args);
        }

        public abstract bool IsAutoRestarted { get; }

        public event EventHandler<EventArgs> TimeSet;
        protected void OnTimeSet(EventArgs args)
        {
            EventHandler<EventArgs> handler = TimeSet;
            if (handler != null) handler(this, args);
        }

        public abstract void GetTimeAsync();
        public abstract void SetTimeAsync(DateTime time);
    }
}
