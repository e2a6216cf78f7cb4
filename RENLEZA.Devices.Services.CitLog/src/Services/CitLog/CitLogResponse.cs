using System;

namespace RENLEZA.Devices.Services.CitLog
{
    /// <summary>
    /// Response holding the CIT log text
    /// </summary>
    [Serializable]
    public class CitLogResponse
    {
        private DateTime timestamp = default(DateTime);
        private string citLog = string.Empty;

        /// <summary>
        /// Timestamp
        /// </summary>
        public DateTime Timestamp { get { return timestamp; } set { timestamp = value; } }

        /// <summary>
        /// CIT_LOG
        /// </summary>
        public string CitLog { get { return citLog; } set { citLog = value; } }
    }
}
