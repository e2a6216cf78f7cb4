using System;
using DRAVEVIO.CT.Plugins.TasksCore;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    /// <summary>
    /// Represents an asynchronous API method wrapper which needs a binding and unbinding for events coming from different sources.
    /// </summary>
    public abstract class EventOrientedServiceResultProvider<TService, TResult> : DeviceServiceResultProvider<TService, TResult> 
        where TService : class, IDeviceService
    {
        /// <summary>
        /// The service should bind here for asynchronous events.
        /// </summary>
        protected abstract void BindToService();

        /// <summary>
        /// The service should unbind here for asynchronous events.
        /// </summary>
        protected abstract void UnbindFromService();

        protected EventOrientedServiceResultProvider(TService service)
            : base(service) {}

        protected override void ResultEventHandlerAdded(EventHandler<ResultReceivedEventArgs<TResult>> eventHandler)
        {
            this.BindToService();
        }

        protected override void ResultEventHandlerRemoved(EventHandler<ResultReceivedEventArgs<TResult>> eventHandler)
        {
            this.UnbindFromService();
        }
    }
}
