/*
 * Finds transient-recorder logs that match a caller's filter and reads them, in two chained
 * asynchronous steps. GetResultAsync first browses the stored log descriptors of every recorder,
 * filters them and rewrites the FileId of each match. It then starts a second provider that reads
 * those logs, whose result and timeout are forwarded to this object's own events. Both steps share
 * one timeout taken from the long-timeout setting, and each step runs its own countdown.
 */
using System;
using System.Linq;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Devices.Services.TransientRecorder;
using DRAVEVIO.CT.Plugins.TasksCore;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders
{
    public class TrecFilesMatchingFilterProvider : IAsyncResultProvider<IEnumerable<TrecLogGroup>>
    {
        private readonly ITrecManager _service;
        private readonly Func<ITrecLogInformation, bool> _trecFilter;
        private readonly TimeSpan _timeout;

        public event EventHandler<ResultReceivedEventArgs<IEnumerable<TrecLogGroup>>> ResultReceived;

        private void OnResultReceived(IEnumerable<TrecLogGroup> result)
        {
            var handlers = this.ResultReceived;
            if (handlers != null)
            {
                handlers(this, new ResultReceivedEventArgs<IEnumerable<TrecLogGroup>>(result));
            }
        }

        public event EventHandler TimeoutElapsed;

        private void OnTimeoutElapsed(EventArgs e)
        {
            var handlers = this.TimeoutElapsed;
            if (handlers != null)
            {
                handlers(this, e);
            }
        }

        public TrecFilesMatchingFilterProvider(ITrecManager service, Func<ITrecLogInformation, bool> trecFilter)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            if (trecFilter == null)
            {
                throw new ArgumentNullException("trecFilter");
            }

            _service = service;
            _trecFilter = trecFilter;

            int timeoutInSeconds;
            try
            {
                timeoutInSeconds = Convert.ToInt32(Plugins.DeviceDataCollection.Properties.Settings.Default.LongTimeoutInSeconds);
            }
            catch
            {
                CTLog.Instance.Log("TransientRecorder: Could not read service timeout value from settings.");
                // Two minutes, used when the setting cannot be read or converted.
                const int defaultTimeoutInSeconds = 2 * 60;
                timeoutInSeconds = defaultTimeoutInSeconds;
            }

            _timeout = TimeSpan.FromSeconds(timeoutInSeconds);
        }

        public void GetResultAsync()
        {
            var browseProvider = new BrowseTrecFilesAsyncResultProvider(_service, _timeout);
            browseProvider.TimeoutElapsed += (sender, e) => OnTimeoutElapsed(e);

            browseProvider.ResultReceived += (sender, e) =>
                {
                    // Flattens the per-recorder collections into one list, skipping empty
                    // collections, and keeps the descriptors the filter accepts. ToList is needed
                    // because the list is counted, modified and then handed to the reader.
                    var matchingFiles = e.Result.Values
                        .Where(logsPerRecorder => logsPerRecorder.Count > 0)
                        .SelectMany(logsPerRecorder => logsPerRecorder)
                        .Where(_trecFilter)
                        .ToList();

                    // With no match, the operation ends with an empty result and no read request
                    // is made.
                    if (matchingFiles.Count == 0)
                    {
                        OnResultReceived(Enumerable.Empty<TrecLogGroup>());
                        return;
                    }

                    foreach (var file in matchingFiles)
                    {
                        var info = (TrecLogInformation) file;
                        // Folds the recorder id into the file id: recorder 3 with file 17 becomes
                        // 30017. This changes the descriptor objects themselves, and the cast
                        // throws for any descriptor that is not a TrecLogInformation.
                        info.FileId = (info.RecorderId * 10000) + info.FileId;
                    }

                    var logProvider = new ReadTrecFilesAsync(_service, _timeout, matchingFiles);
                    logProvider.ResultReceived += (sender2, e2) => this.OnResultReceived(e2.Result);
                    logProvider.TimeoutElapsed += (sender2, e2) => this.OnTimeoutElapsed(e2);
                    logProvider.GetResultAsync();
                };

            // Only the browse is started here. The read starts later, from inside the browse
            // result handler.
            browseProvider.GetResultAsync();
        }
    }
}
