/*
 * Fetches a target's complete reporting data from a device reporting service and publishes it as
 * the result. GetTargetCompleteData starts the request and the CompleteDataAvailable event
 * delivers the data. The event-oriented base class binds that handler when a result subscriber is
 * added, and the countdown to TimeoutElapsed is fixed at 15 seconds.
 */
using System;
using DRAVEVIO.CT.Plugins.TasksCore;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class DeviceReportingCompleteDataResultProvider :
        EventOrientedServiceResultProvider<IDeviceReportingService, CompleteData>
    {
        protected override TimeSpan Timeout
        {
            get { return TimeSpan.FromSeconds(15); }
        }

        public DeviceReportingCompleteDataResultProvider(IDeviceReportingService service)
            : base(service)
        {
        }

        protected override void GetResultAsyncInternal()
        {
            this.Service.GetTargetCompleteData();
        }

        void ServiceCompleteDataAvailable(object sender, CompleteDataEventArgs e)
        {
            this.OnResultReceived(e.Data);
        }

        protected override void BindToService()
        {
            Service.CompleteDataAvailable += ServiceCompleteDataAvailable;
        }

        protected override void UnbindFromService()
        {
            Service.CompleteDataAvailable -= ServiceCompleteDataAvailable;
        }
    }
}
