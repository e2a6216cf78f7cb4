/*
 * Reads the target's info buffer from a device service and reports the logged entries. Unlike the
 * other event-based providers, it filters events. GetResultAsyncInternal stamps the request time
 * before asking the service to read, and the LoggedEntriesAvailable handler accepts only events
 * whose LastUpdateTime is at or after that stamp. The service handler is attached directly in the
 * subscriber add and remove hooks, and the timeout comes from the short-timeout setting, with a
 * fallback of 10 seconds.
 */
using System;
using RENLEZA.Core.Log;
using CommonSettings = LansaLin.Util.Common.CommonSettings;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.Infobuffer;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class InfobufferAsyncResultProvider : DeviceServiceResultProvider<IDeviceInfobufferService, DeviceInfobufferEntryCollection>
    {
        private readonly TimeSpan _timeout;
        /// <summary>
        /// Local time of the latest request. It stays DateTime.MinValue until the first request, so
        /// before then every event passes the filter.
        /// </summary>
        private DateTime _requested;

        protected override TimeSpan Timeout
        {
            get { return _timeout; }
        }

        public InfobufferAsyncResultProvider(IDeviceInfobufferService service)
            : base(service)
        {
            int timeOutMs;
            try
            {
                timeOutMs = Convert.ToInt32(CommonSettings.SettingsManager.ShortTimeoutMS);
            }
            catch
            {
                CTLog.Instance.Log("Infobuffer: Could not read service timeout value from settings.");
                timeOutMs = 10 * 1000;
            }

            _timeout = TimeSpan.FromMilliseconds(timeOutMs);
        }

        protected override void GetResultAsyncInternal()
        {
            _requested = DateTime.Now;
            Service.ReadTargetBuffer();
        }

        protected override void ResultEventHandlerAdded(EventHandler<DRAVEVIO.CT.Plugins.TasksCore.ResultReceivedEventArgs<DeviceInfobufferEntryCollection>> eventHandler)
        {
            Service.LoggedEntriesAvailable += ServiceLoggedEntriesAvailable;
        }

        protected override void ResultEventHandlerRemoved(EventHandler<DRAVEVIO.CT.Plugins.TasksCore.ResultReceivedEventArgs<DeviceInfobufferEntryCollection>> eventHandler)
        {
            Service.LoggedEntriesAvailable -= ServiceLoggedEntriesAvailable;
        }

        void ServiceLoggedEntriesAvailable(object sender, InfobufferEventArgs e)
        {
            if (e.LastUpdateTime >= _requested) // the entries read on this request, not those the service held before
                this.OnResultReceived(e.Entries);
        }
    }
}
