/*
 * Reads the contents of a chosen set of transient-recorder logs and reports them as log groups.
 * The log list and the timeout are fixed at construction, and a null list throws at once.
 */
using System;
using System.Collections.Generic;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    internal class ReadTrecFilesAsync : DeviceServiceResultProvider<ITrecManager, IList<TrecLogGroup>>
    {
        private readonly TimeSpan _timeout;
        private readonly IList<ITrecLogInformation> _logsToRead;

        protected override TimeSpan Timeout
        {
            get { return _timeout; }
        }

        public ReadTrecFilesAsync(ITrecManager service, TimeSpan timeout, IList<ITrecLogInformation> logsToRead)
            : base(service)
        {
            if (logsToRead == null)
            {
                throw new ArgumentNullException("logsToRead");
            }

            _timeout = timeout;
            _logsToRead = logsToRead;
        }

        protected override void GetResultAsyncInternal()
        {
            // The status from the callback is ignored, so the logs are reported as a result
            // whatever the status says.
            this.Service.ReadLogs(_logsToRead, (status, logs) => OnResultReceived(logs));
        }
    }
}
