using System;
using RENLEZA.Core.Platform._Model.Devices.Services;

namespace RENLEZA.Framework.Plugins.Devices
{
    /// <summary>
    /// Base of device services that are usable as soon as they exist: IsAvailable is always true and
    /// AvailabilityChanged is never raised.
    /// </summary>
    public abstract class AlwaysAvailableService : DisposableBase, IService
    {
        public bool IsAvailable
        {
            get { return true; }
        }

        public event EventHandler<AvailabilityChangedEventArgs> AvailabilityChanged
        {
            add { }
            remove { }
        }
    }
}
