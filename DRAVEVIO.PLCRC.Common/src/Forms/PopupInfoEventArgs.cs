using System;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /// <summary>
    /// Arguments for a showing an Infopopup
    /// </summary>
    public class PopupInfoEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the info.
        /// </summary>
        /// <value>
        /// The info.
        /// </value>
        public string Info { get; set; }

        internal PopupInfoEventArgs()
        {
        }
    }
}
