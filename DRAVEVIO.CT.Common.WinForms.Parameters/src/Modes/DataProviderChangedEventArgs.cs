/*
 * Carries the device data provider that an event reports as changed.
 */
using System;
using RENLEZA.Core.Platform.Devices;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.Modes
{
    public class DataProviderChangedEventArgs : EventArgs
    {
        public IDeviceDataProvider Provider { get; set; }
    }
}
