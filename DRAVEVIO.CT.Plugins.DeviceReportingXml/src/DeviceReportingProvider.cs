/*
 * Collects device reporting data for a set of PEC identifiers and raises CompleteDataReceived with
 * the results. The start method creates one device manager and one entry per identifier, plus an
 * asynchronous fetch task that fills the entry wherever the device offers a reporting service,
 * then runs them all in a DeviceReportingTask whose consumer is this provider. Results return
 * through Consume, which raises the event and then disposes the task and managers. The manager
 * list and the task stay in fields between the start call and CleanUp.
 */
namespace DRAVEVIO.CT.Plugins.DeviceReportingXml
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DRAVEVIO.CT.Plugins.DeviceDataCollection.AsyncResultProviders;
    using DRAVEVIO.CT.Plugins.DeviceDataCollection.Consumers;
    using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
    using DRAVEVIO.CT.Plugins.DeviceDataCollection.Tasks;
    using DRAVEVIO.CT.Plugins.TasksCore;

    using global::RENLEZA.Core.Log;
    using global::RENLEZA.Core.Platform.Devices;
    using global::RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
    using global::RENLEZA.Framework.Plugins.Devices;

    #endregion

    public sealed class DeviceReportingProvider : PecManagerUser, IConsumer<IEnumerable<DeviceReportingEntry>>
    {
        #region Fields

        /// <summary>
        /// Managers created by the latest start call; each call replaces the list, and CleanUp
        /// disposes and clears it.
        /// </summary>
        private List<IDeviceManager> _pecManagerList;

        private ICollectionTask _deviceReportingTask;

        #endregion

        #region Events

        public event EventHandler<CompleteDataReceivedEventArgs> CompleteDataReceived;

        #endregion

        #region Methods

        private void OnCompleteDataReceived(CompleteDataReceivedEventArgs e)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler<CompleteDataReceivedEventArgs> handler = this.CompleteDataReceived;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void GetCompleteDataXmlAllPecs(IEnumerable<String> checkedPecs)
        {
            if (checkedPecs == null)
            {
                throw new ArgumentNullException("checkedPecs");
            }

            // Materialized once so the emptiness check and the loop read the same items and the
            // caller's sequence is not enumerated twice.
            checkedPecs = checkedPecs.ToArray();
            if (checkedPecs.Any() == false)
            {
                throw new ArgumentException("checkedPecs is empty", "checkedPecs");
            }

            this._pecManagerList = new List<IDeviceManager>();
            List<DeviceReportingEntry> deviceReportingEntryList = new List<DeviceReportingEntry>();
            List<ICollectionTask> dataFetchingtaskList = new List<ICollectionTask>();
            try
            {
                foreach (String pecId in checkedPecs)
                {
                    IDeviceManager deviceManager = this.CreateManager(pecId);
                    this._pecManagerList.Add(deviceManager);

                    IDeviceReportingService deviceReportingService = deviceManager.ServiceProvider.GetDeviceService<IDeviceReportingService>();

                    // Every identifier gets an entry even without a reporting service, so the
                    // entry list has one item per identifier in the given order, while the task
                    // list may be shorter: three identifiers with one lacking the service give
                    // three entries and two tasks.
                    var entryToFill = new DeviceReportingEntry(ipAddress: pecId);
                    deviceReportingEntryList.Add(entryToFill);

                    if (deviceReportingService != null)
                    {
                        dataFetchingtaskList.Add(
                            new AsyncTask<CompleteData>(
                                pecId,
                                new DeviceReportingCompleteDataResultProvider(deviceReportingService),
                                new CompleteDataConsumer(entryToFill)));
                    }
                }

                // The provider passes itself as consumer, so the combined result arrives in
                // Consume.
                this._deviceReportingTask = new DeviceReportingTask(
                    dataFetchingtaskList,
                    deviceReportingEntryList,
                    consumer: this);
                this._deviceReportingTask.Run();
            }
            catch (Exception e)
            {
                // A failure while creating managers or running the task disposes what was created,
                // and the bare throw keeps the original stack trace.
                CTLog.Instance.Log("Getting CompleteData failed", e);
                this.CleanUp();
                throw;
            }
        }

        private void CleanUp()
        {
            if (this._deviceReportingTask != null)
            {
                this._deviceReportingTask.Dispose();
            }

            foreach (IDeviceManager deviceManager in this._pecManagerList)
            {
                deviceManager.Dispose();
            }

            this._pecManagerList.Clear();
        }

        /// <summary>
        /// The finally block disposes the task and managers even when an event handler throws; that
        /// exception still reaches the caller of Consume.
        /// </summary>
        void IConsumer<IEnumerable<DeviceReportingEntry>>.Consume(IEnumerable<DeviceReportingEntry> result)
        {
            try
            {
                var e = new CompleteDataReceivedEventArgs(result);
                this.OnCompleteDataReceived(e);
            }
            finally
            {
                this.CleanUp();
            }
        }

        #endregion
    }
}
