/*
 * Reads a device's log buffer through a read-log service and reports the returned entries.
 * ReadLogBufferAsync only starts the read, and the entries arrive through LogBufferAvailable,
 * which the event-oriented base class binds and unbinds as result subscribers change. A fixed
 * 10-second countdown raises TimeoutElapsed if no entries arrive in time.
 */
using System;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ReadLog;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class ReadLogServiceResultProvider : EventOrientedServiceResultProvider<IReadLogProvider, LogBufferResponse>
    {
        protected override TimeSpan Timeout
        {
            get { return TimeSpan.FromSeconds(10); }
        }

        public ReadLogServiceResultProvider(IReadLogProvider service)
            : base(service)
        {
        }

        protected override void GetResultAsyncInternal()
        {
            this.Service.ReadLogBufferAsync();
        }

        void ServiceLogBufferAvailable(object sender, LogBufferEventArgs e)
        {
            this.OnResultReceived(e.Entries);
        }

        protected override void BindToService()
        {
            this.Service.LogBufferAvailable += ServiceLogBufferAvailable;
        }

        protected override void UnbindFromService()
        {
            this.Service.LogBufferAvailable -= ServiceLogBufferAvailable;
        }
    }
}
