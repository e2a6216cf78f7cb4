using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Units
{
    /// <summary>
    /// A unit of devices, of which one item is active.
    /// </summary>
    public interface IUnitHandler
    {
        IDeviceManager ActiveUnitItem { get; }

        event EventHandler<UnitItemEventArgs> ActiveItemChanged;
    }
}
