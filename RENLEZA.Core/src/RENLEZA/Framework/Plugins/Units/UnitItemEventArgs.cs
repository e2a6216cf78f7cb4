using System;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Framework.Plugins.Units
{
    /// <summary>
    /// Data of a change of the active item of a unit.
    /// </summary>
    public class UnitItemEventArgs : EventArgs
    {
        public UnitItemEventArgs(IDeviceManager activeUnitItem, IDeviceManager previousUnitItem)
        {
            ActiveUnitItem = activeUnitItem;
        }

        public IDeviceManager ActiveUnitItem { get; private set; }
    }
}
