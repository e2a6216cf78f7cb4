using System;

namespace RENLEZA.Devices.Services.CitLog
{
    /// <summary>
    /// Event arguments that hold the reference to a CitLogResponse object
    /// </summary>
    public class CitLogEventArgs : EventArgs
    {
        /// <summary>
        /// Entries
        /// </summary>
        private readonly CitLogResponse _entries;

        /// <summary>
        /// Gets the entries.
        /// </summary>
        /// <value>The entries.</value>
        public CitLogResponse Entries
        {
            get { return _entries; }
        }

        /// <summary>
        /// Constructor. Assigns the CitLogResponse to the event args.
        /// </summary>
        /// <param name="entries"></param>
        public CitLogEventArgs(CitLogResponse entries)
        {
            _entries = entries;
        }
    }
}
