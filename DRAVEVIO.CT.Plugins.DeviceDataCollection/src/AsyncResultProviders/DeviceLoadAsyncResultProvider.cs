/*
 * Reads a device load snapshot from a device service, with a timeout taken from the shared
 * short-timeout setting. It derives directly from the base provider, not the event-oriented one,
 * so it attaches its own handler to DeviceLoadAvailable in the subscriber add and remove hooks.
 * Each added ResultReceived subscriber attaches the handler once more. ReadSnapshotAsync only
 * starts the read, and the snapshot arrives through that event.
 */
using System;
using RENLEZA.Core.Log;
using CommonSettings = LansaLin.Util.Common.CommonSettings;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.DeviceLoad;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class DeviceLoadAsyncResultProvider : DeviceServiceResultProvider<IDeviceLoadProvider, DeviceLoadSnapshot>
    {
        private readonly TimeSpan _timeout;

        protected override TimeSpan Timeout
        {
            get { return _timeout; }
        }

        public DeviceLoadAsyncResultProvider(IDeviceLoadProvider service)
            : base(service)
        {
            int timeOutMs;
            try
            {
                timeOutMs = Convert.ToInt32(CommonSettings.SettingsManager.ShortTimeoutMS);
            }
            catch
            {
                // A missing or non-convertible setting is logged, and the timeout becomes 10
                // seconds.
                CTLog.Instance.Log("DeviceLoad: Could not read service timeout value from settings.");
                timeOutMs = 10 * 1000;
            }

            _timeout = TimeSpan.FromMilliseconds(timeOutMs);
        }

        protected override void GetResultAsyncInternal()
        {
            this.Service.ReadSnapshotAsync();
        }

        /// <summary>
        /// The eventHandler argument is not used; only the service subscription changes.
        /// </summary>
        protected override void ResultEventHandlerAdded(EventHandler<DRAVEVIO.CT.Plugins.TasksCore.ResultReceivedEventArgs<DeviceLoadSnapshot>> eventHandler)
        {
            Service.DeviceLoadAvailable += ServiceDeviceLoadAvailable;
        }

        protected override void ResultEventHandlerRemoved(EventHandler<DRAVEVIO.CT.Plugins.TasksCore.ResultReceivedEventArgs<DeviceLoadSnapshot>> eventHandler)
        {
            Service.DeviceLoadAvailable -= ServiceDeviceLoadAvailable;
        }

        void ServiceDeviceLoadAvailable(object sender, DeviceLoadEventArgs e)
        {
            OnResultReceived(e.Entries);
        }
    }
}
