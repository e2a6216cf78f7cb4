/*
 * Declares a device service that starts a log buffer read and reports each result through
 * LogBufferAvailable.
 */
using System;

using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.ReadLog
{
    public interface IReadLogProvider : IDeviceService, IToSingleFileSerializer
    {
        event EventHandler<LogBufferEventArgs> LogBufferAvailable;

        void ReadLogBufferAsync();
    }
}
