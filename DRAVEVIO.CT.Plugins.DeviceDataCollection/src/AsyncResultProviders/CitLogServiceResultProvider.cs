/*
 * Fetches a CIT log from a device service and reports it through the event-oriented base provider.
 * ReadCitLogAsync only starts the request, and the answer comes back through the service's
 * CitLogAvailable event, whose entries become the result. The handler is attached and detached as
 * result subscribers come and go, through the bind and unbind overrides.
 */
using System;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.CitLog;
using CommonSettings = LansaLin.Util.Common.CommonSettings;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class CitLogServiceResultProvider : EventOrientedServiceResultProvider<ICitLogProvider, CitLogResponse>
    {
        private readonly TimeSpan _timeout;

        protected override TimeSpan Timeout
        {
            get { return _timeout; }
        }

        public CitLogServiceResultProvider(ICitLogProvider service)
            : base(service)
        {
            int timeOutMs;
            try
            {
                timeOutMs = Convert.ToInt32(CommonSettings.SettingsManager.ShortTimeoutMS);
            }
            catch
            {
                // If the short timeout setting cannot be read or converted, the timeout falls back
                // to 10 000 ms, and here nothing is logged.
                timeOutMs = 10 * 1000;
            }

            _timeout = TimeSpan.FromMilliseconds(timeOutMs);
        }

        protected override void GetResultAsyncInternal()
        {
            this.Service.ReadCitLogAsync();
        }

        void ServiceCitLogAvailable(object sender, CitLogEventArgs e)
        {
            OnResultReceived(e.Entries);
        }

        protected override void BindToService()
        {
            this.Service.CitLogAvailable += ServiceCitLogAvailable;
        }

        protected override void UnbindFromService()
        {
            this.Service.CitLogAvailable -= ServiceCitLogAvailable;
        }
    }
}
