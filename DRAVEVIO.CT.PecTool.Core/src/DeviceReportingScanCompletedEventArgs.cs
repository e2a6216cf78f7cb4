namespace DRAVEVIO.CT.PecTool.Core
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The device reporting scan completed event args.
    /// </summary>
    public class DeviceReportingScanCompletedEventArgs : EventArgs
    {
        private readonly IEnumerable<ScanResult> _scanResults;

        private readonly Exception _scanError;

        /// <summary>
        /// Gets the scan results.
        /// </summary>
        public IEnumerable<ScanResult> ScanResults
        {
            get { return _scanResults; }
        }
        
        /// <summary>
        /// Gets the scan error.
        /// </summary>
        public Exception ScanError
        {
            get { return _scanError; }
        }

        public DeviceReportingScanCompletedEventArgs(IEnumerable<ScanResult> scanResults, Exception scanError = null)
        {
            if (scanResults == null)
            {
                throw new ArgumentNullException("scanResults");
            }

            _scanResults = scanResults;
            _scanError = scanError;
        }
    }
}
