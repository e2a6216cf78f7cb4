using System;

using RENLEZA.Devices.Services.Time;

namespace RENLEZA.Devices.AC800PecOffline.Services.DeviceDiagnostics
{
    /// <summary>
    /// Service providing time information for offline devices
    /// </summary>
    public class PecOfflineTimeService : TimeProviderBase
    {
        /// <summary>
        /// PecOfflineTimeService does not support AutoRestart. 
        /// </summary>
        public override bool IsAutoRestarted
        {
            get { return false; }
        }

        /// <summary>
        /// Retrieves local time asynchronously
        /// </summary>
        public override void GetTimeAsync()
        {
            OnTimeAvailable(new TimeEventArgs(TimeResponse));
        }

        /// <summary>
        /// Setting the time is not supported offline.
        /// </summary>
        /// <param name="time">The new time.</param>
        public override void SetTimeAsync(DateTime time)
        {
        }
    }
}
