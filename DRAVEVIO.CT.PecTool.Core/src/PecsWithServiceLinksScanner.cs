/*
 * Finds controllers on the network and asks each one for a device report, collecting one
 * ScanResult per address. StartDeviceReportingScan starts a background task that discovers service
 * links, creates a device manager per address and sends a Scan request. Answers arrive through a
 * shared handler that records a success and sets one wait handle per first answer. After the wait,
 * each address still pending becomes a failed result. Managers are then disposed and
 * DeviceReportingScanCompleted reports the list; a fault in the task reports the partial list with
 * an error instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
using DRAVEVIO.CT.Plugins.DeviceReportingXml;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform.Devices;
using PECConfigurator.PecScanner.BL;
using RENLEZA.Devices.AC800Pec.Net;

namespace DRAVEVIO.CT.PecTool.Core
{
    public sealed class PecsWithServiceLinksScanner : PecManagerUser
    {
        /// <summary>
        /// Resolved on first use inside the background task, so the scanner is created only when a
        /// scan actually runs.
        /// </summary>
        private readonly Lazy<IPecScanner> _lazyPecScanner;
        /// <summary>
        /// Static, so the phase that creates managers and sends requests runs for one scanner
        /// instance at a time across the process.
        /// </summary>
        private static readonly object SoapLock = new object();
        /// <summary>
        /// Rebuilt on each scan with one reset event per discovered link; the handler sets them in
        /// arrival order through _handleCount, not per device.
        /// </summary>
        private EventWaitHandle[] _waitHandleArray;
        private int _handleCount;

        public PecsWithServiceLinksScanner(Lazy<IPecScanner> lazyPecScanner)
        {
            if (lazyPecScanner == null) throw new ArgumentNullException("lazyPecScanner");
            _lazyPecScanner = lazyPecScanner;
        }

        /// <summary>
        /// Raised from the background task at the end of a scan, carrying the collected results and
        /// either no error or the error from a faulted task.
        /// </summary>
        public event EventHandler<DeviceReportingScanCompletedEventArgs> DeviceReportingScanCompleted;

        private void OnDeviceReportingScanCompleted(DeviceReportingScanCompletedEventArgs e)
        {
            // The delegate is copied first, so an unsubscribe between the null check and the call
            // cannot leave a null.
            EventHandler<DeviceReportingScanCompletedEventArgs> h = DeviceReportingScanCompleted;
            if (h != null) h(this, e);
        }

        /// <summary>
        /// Returns at once and reports only through the event. The three lists below are shared by
        /// the task and the handler and are guarded by resultsLock.
        /// </summary>
        public void StartDeviceReportingScan()
        {
            object resultsLock = new object();
            var results = new List<ScanResult>();
            var controllersAlreadyIncludedInXmlDocument = new List<string>();   //this is needed because soap requests can run more than one times for single device which leads to insertion of device twice to same XML document
            var pecListCollection = new List<string>();
            // Only the first answer per DeviceId counts: it is taken off the pending list,
            // recorded and counted once on a handle, while repeats return before touching any
            // handle.
            EventHandler<ScanDataEventArgs> scanSucceededHandler = (sender, e) =>
            {
                string id = ((IDeviceService) sender).DeviceId;
                lock (resultsLock)
                {
                    if (controllersAlreadyIncludedInXmlDocument.Contains(id))
                    {
                        return;
                    }
                    try
                    {
                        pecListCollection.Remove(id);
                        controllersAlreadyIncludedInXmlDocument.Add(id);
                        results.Add(ScanResult.CreateSuccessfulResult(e.Data));
                    }
                    catch(Exception ex)
                    {
                        CTLog.Instance.Log(id, ex);
                    }
                    finally
                    {
                        // Set even when recording failed, so a failed insert still counts as an
                        // answer for the wait.
                        _waitHandleArray[_handleCount].Set();
                        _handleCount++;
                    }
                }
            };

            Task.Factory.StartNew(() =>
            {
                var reportingServices = new Dictionary<string, IDeviceReportingService>();
                var managers = new List<IDeviceManager>();

                if (Thread.CurrentThread.Name == null) // a pool thread's name can be set once
                Thread.CurrentThread.Name = "CT.Core.Platform.DeviceReportingXml.PecsWithServiceLinksScanner";

                try
                {

                // Discovery waits one second for service links.
                var serviceLinks = _lazyPecScanner.Value.ScanForPecs(TimeSpan.FromMilliseconds(1000)).ToArray();
                // With no links nothing is queried, the wait is skipped and an empty result list
                // is reported.
                if(serviceLinks.Length > 0)
                {
                    // Holding resultsLock while requests go out makes any early answer block in
                    // the handler until the handle array and counter are ready. WaitAll then waits
                    // until every handle is set or twelve seconds pass.
                    lock (resultsLock)
                    {
                        _waitHandleArray = new EventWaitHandle[serviceLinks.Length];
                        for (var wHandle = 0; wHandle < serviceLinks.Length; wHandle++)
                        {
                            _waitHandleArray[wHandle] = new AutoResetEvent(false);
                        }
                        _handleCount = 0;
                        lock (SoapLock)
                        {
                            foreach (PecScanResult serviceLink in serviceLinks)
                            {
                                // Links without an active interface get no manager and no request.
                                if (serviceLink.ActiveNetInterface == null)
                                {
                                    continue;
                                }
                                string ipAddress = serviceLink.ActiveNetInterface.IpAddress;
                                pecListCollection.Add(ipAddress);
                                IDeviceManager targetManager = CreateManager(ipAddress);
                                managers.Add(targetManager);
                                var deviceReportingService = targetManager.ServiceProvider.GetDeviceService<IDeviceReportingService>();
                                if (deviceReportingService == null)
                                {
                                    continue;
                                }
                                try
                                {
                                    //Dictionary contains all PECs. So if for duplicate PEC's exception arises - ignore
                                    reportingServices.Add(ipAddress, deviceReportingService);
                                }
                                catch (ArgumentException)
                                {
                                }
                                // Removing before adding keeps a single subscription if the same
                                // service object comes back for a repeated address.
                                deviceReportingService.ScanSucceeded -= scanSucceededHandler;
                                deviceReportingService.ScanSucceeded += scanSucceededHandler;
                                deviceReportingService.Scan();
                            }
                        }
                    }
                    //wait for all responses to come back
                    WaitHandle.WaitAll(_waitHandleArray, TimeSpan.FromSeconds(12));
                }

                // Detaching first stops late answers from adding to the list; then any queried
                // address still pending and never recorded gets a failed result.
                foreach (var reportingService in reportingServices)
                {
                    IDeviceReportingService service = reportingService.Value;
                    service.ScanSucceeded -= scanSucceededHandler;
                    lock (resultsLock)
                    {
                        if(pecListCollection.Contains(reportingService.Key) && !controllersAlreadyIncludedInXmlDocument.Contains(reportingService.Key))
                        {
                            results.Add(ScanResult.CreateFailedResult(reportingService.Key));
                        }
                    }
                }
                }
                finally
                {
                // Runs even when discovery or a request throws. It detaches the handler again and
                // disposes every manager, including those that had no reporting service.
                foreach (var reportingService in reportingServices)
                {
                    IDeviceReportingService service = reportingService.Value;
                    if(service != null)
                    {
                        service.ScanSucceeded -= scanSucceededHandler;
                    }
                }
                foreach (var manager in managers)
                {
                    manager.Dispose();
                }
                }
                // Reached only when the body did not throw; an exception skips this and faults the
                // task.
                OnDeviceReportingScanCompleted(new DeviceReportingScanCompletedEventArgs(results, null));
            }).ContinueWith(t =>{
                if (t.Exception == null) throw new InvalidOperationException("Method should be called only on error");
                // With OnlyOnFaulted set, this runs for a faulted task. It logs the first inner
                // exception, then reports the results gathered so far with a general error.
                CTLog.Instance.Log(t.Exception.InnerException);
                OnDeviceReportingScanCompleted(
                    new DeviceReportingScanCompletedEventArgs(
                        results, new ApplicationException("Probably different application reserved required network resources. For more info see log file.")));
            }, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
