/*
 * Requests component information from a device service and reports the list of responses carried
 * by the service's ComponentInformationAvailable event. The event-oriented base class binds and
 * unbinds that event as result subscribers change. The countdown to TimeoutElapsed is fixed at 10
 * seconds and is not read from settings.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.ComponentInformation;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class ComponentInformationServiceResultProvider :
        EventOrientedServiceResultProvider<IComponentInformationProvider, List<ComponentInformationResponse>>
    {
        protected override TimeSpan Timeout
        {
            get { return TimeSpan.FromSeconds(10); }
        }

        public ComponentInformationServiceResultProvider(IComponentInformationProvider service)
            : base(service)
        {
        }

        protected override void GetResultAsyncInternal()
        {
            this.Service.GetComponentInformationAsync();
        }

        /// <summary>
        /// Passing the entries to OnResultReceived also sets the base class's wait handle, which
        /// ends the timeout countdown without raising TimeoutElapsed.
        /// </summary>
        void ServiceComponentInformationAvailable(object sender, ComponentInformationEventArgs e)
        {
            this.OnResultReceived(e.Entries);
        }

        protected override void BindToService()
        {
            this.Service.ComponentInformationAvailable += ServiceComponentInformationAvailable;
        }

        protected override void UnbindFromService()
        {
            this.Service.ComponentInformationAvailable -= ServiceComponentInformationAvailable;
        }
    }
}
