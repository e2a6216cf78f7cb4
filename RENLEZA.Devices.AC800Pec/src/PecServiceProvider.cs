using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec
{
    /// <summary>
    /// Provides the device services registered for the PEC device type to one <see cref="PecManager"/>.
    /// </summary>
    public class PecServiceProvider : DeviceServiceProviderBase
    {
        public PecServiceProvider(IEnumerable<Lazy<IDeviceService>> deviceServices)
            : base(deviceServices)
        {
        }

        public override string DeviceTypeName
        {
            get { return "PEC"; }
        }
    }
}
