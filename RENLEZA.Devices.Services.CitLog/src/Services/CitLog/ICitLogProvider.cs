using System;

using RENLEZA.Core.Platform._Model.Devices.Services;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.Services.CitLog
{
    /// <summary>
    /// The CitLog device service interface.
    /// </summary>
    public interface ICitLogProvider : IDeviceService, IToSingleFileSerializer
    {
        /// <summary>
        ///  The CitLogAvailable event is used to send CitLog data.
        /// </summary>
        event EventHandler<CitLogEventArgs> CitLogAvailable;

        /// <summary>
        /// Method to read the CitLog data.
        /// </summary>
        void ReadCitLogAsync();
    }
}
