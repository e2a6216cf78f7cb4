using System;

namespace RENLEZA.Util.Valtatra
{
    /// <summary>
    /// Recording header of a Valtatra export.
    /// </summary>
    public class ValtatraConfiguration
    {
        public string RecordingDeviceId { get; set; }

        public DateTime TriggerTime { get; set; }

        /// <summary>
        /// Gets or sets the sampling interval in microseconds.
        /// </summary>
        public int Sampling { get; set; }
    }
}
