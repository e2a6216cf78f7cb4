/*
 * Carries a sequence of device reporting entries to event handlers; the constructor stores the
 * sequence as given and Entries returns that same reference.
 */
namespace DRAVEVIO.CT.Plugins.DeviceReportingXml
{
    #region Usings

    using System;
    using System.Collections.Generic;

    using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;

    #endregion

    public class CompleteDataReceivedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Not materialized here, so a lazily built sequence is evaluated again each time Entries
        /// is enumerated.
        /// </summary>
        private readonly IEnumerable<DeviceReportingEntry> _entries;

        #endregion

        #region Public Properties

        public IEnumerable<DeviceReportingEntry> Entries
        {
            get
            {
                return this._entries;
            }
        }

        #endregion

        #region Constructors and Destructors

        public CompleteDataReceivedEventArgs(IEnumerable<DeviceReportingEntry> entries)
        {
            this._entries = entries;
        }

        #endregion
    }
}
