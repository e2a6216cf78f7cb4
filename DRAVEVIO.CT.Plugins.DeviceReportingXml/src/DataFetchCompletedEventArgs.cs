/*
 * Extends the completed-data event arguments with an optional exception, so one type can report
 * either fetched entries or a failure.
 */
namespace DRAVEVIO.CT.Plugins.DeviceReportingXml
{
    #region Usings

    using System;
    using System.Linq;

    using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;

    #endregion

    /// <summary>
    /// Event arguments for DataFetchCompleted event
    /// </summary>
    public class DataFetchCompletedEventArgs : CompleteDataReceivedEventArgs
    {
        #region Fields

        private readonly Exception _error;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets error object if error occurred
        /// </summary>
        /// <value>Error object if error occurred, null otherwise.</value>
        public Exception Error
        {
            get
            {
                return this._error;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Success case: carries the given entries and leaves Error null.
        /// </summary>
        public DataFetchCompletedEventArgs(System.Collections.Generic.IEnumerable<DeviceReportingEntry> entries)
            : base(entries)
        {
        }

        /// <summary>
        /// Failure case: Entries is an empty sequence rather than null, so handlers can enumerate
        /// it without a check; calling with no argument gives empty entries and a null Error.
        /// </summary>
        public DataFetchCompletedEventArgs(Exception error = null)
            : base(Enumerable.Empty<DeviceReportingEntry>())
        {
            this._error = error;
        }

        #endregion
    }
}
