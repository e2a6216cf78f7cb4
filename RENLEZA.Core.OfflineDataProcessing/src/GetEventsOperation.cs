/*
 * Wraps the device event service in a synchronous operation whose result pairs logged events
 * (Item1) with pending events (Item2).
 */
namespace RENLEZA.Core.OfflineDataProcessing
{
    using System;

    using DRAVEVIO.CT.Plugins.TasksCore;

    using RENLEZA.Core.Platform.DeviceEvents;
    using RENLEZA.Devices.Services.DeviceEvents;

    internal class GetEventsOperation : SynchronousOperation<Tuple<DeviceEventCollection, DeviceEventCollection>>
    {
        private readonly IDeviceEventService _service;

        public GetEventsOperation(IDeviceEventService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }

            _service = service;
        }

        protected override SynchronousOperationResult<Tuple<DeviceEventCollection, DeviceEventCollection>> ExecuteInternal()
        {
            // Logged events are fetched before pending ones, and the tuple keeps that order.
            return Success(Tuple.Create(_service.GetLoggedEvents(), _service.GetPendingEvents()));
        }
    }
}
