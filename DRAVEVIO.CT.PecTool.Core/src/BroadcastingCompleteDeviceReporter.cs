/*
 * Collects complete device data for all PECs in two asynchronous steps. GetCompleteDataXmlAllPecs
 * subscribes to the scanner's completion event and starts a scan. When the scan completes, its
 * handler reports a scan error or an empty result straight through DataFetched. Otherwise it
 * gathers each scanned address plus the addresses of its available service links and asks the
 * reporting provider for complete data. The provider's completion handler forwards the entries
 * through DataFetched. Init must run first so that both the scanner and the provider receive the
 * device registry.
 */
namespace DRAVEVIO.CT.PecTool.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
    using DRAVEVIO.CT.Plugins.DeviceReportingXml;

    using global::RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;
    using global::RENLEZA.Framework.Plugins.Devices;

    using PECConfigurator.PecScanner.BL;

    public sealed class BroadcastingCompleteDeviceReporter
    {
        private readonly PecsWithServiceLinksScanner _pecsWithServiceLinksScanner;

        #region 'DataFetched' event

        public event EventHandler<DataFetchCompletedEventArgs> DataFetched;

        private void OnDataFetched(DataFetchCompletedEventArgs args)
        {
            // Copying the delegate to a local means a listener that unsubscribes between the null
            // check and the call cannot turn the invocation into a NullReferenceException.
            var localListeners = DataFetched;
            if (localListeners != null)
            {
                localListeners(this, args);
            }
        }

        #endregion

        /// <summary>
        /// This provider handles the second step; this class subscribes to its CompleteDataReceived
        /// only for the span of one request.
        /// </summary>
        private readonly DeviceReportingProvider _deviceReportingProvider = new DeviceReportingProvider();

        public BroadcastingCompleteDeviceReporter(Lazy<IPecScanner> pecScanner)
        {
            _pecsWithServiceLinksScanner = new PecsWithServiceLinksScanner(pecScanner);
        }

        /// <summary>
        /// Both the scanner and the provider get the same lazy registry, so this must be called
        /// before GetCompleteDataXmlAllPecs.
        /// </summary>
        public void Init(Lazy<IDeviceRegistry> lazyDeviceRegistry)
        {
            _pecsWithServiceLinksScanner.Init(lazyDeviceRegistry);
            _deviceReportingProvider.Init(lazyDeviceRegistry);
        }

        public void GetCompleteDataXmlAllPecs()
        {
            // start a port scanning to initiate a PEC scan and then issue the data sampling once finished.
            _pecsWithServiceLinksScanner.DeviceReportingScanCompleted += PecsWithServiceLinksScannerDeviceReportingScanCompleted;
            // No result is returned here; the outcome arrives later through the completion
            // handler, which raises DataFetched.
            _pecsWithServiceLinksScanner.StartDeviceReportingScan();
        }

        private void PecsWithServiceLinksScannerDeviceReportingScanCompleted(object sender, DeviceReportingScanCompletedEventArgs e)
        {
            // Detaching first makes this handler run once for each scan that was started.
            _pecsWithServiceLinksScanner.DeviceReportingScanCompleted -= PecsWithServiceLinksScannerDeviceReportingScanCompleted;
            // An error takes precedence over any results, and listeners receive only the
            // exception.
            if (e.ScanError != null)
            {
                OnDataFetched(new DataFetchCompletedEventArgs(e.ScanError));
                return;
            }

            // With nothing scanned, listeners get an empty entry list and the provider is never
            // called with zero addresses.
            if (!e.ScanResults.Any())
            {
                OnDataFetched(new DataFetchCompletedEventArgs(Enumerable.Empty<DeviceReportingEntry>()));
                return;
            }

            var scanResultIpAddresses = new List<string>();
            foreach (ScanResult scanResult in e.ScanResults)
            {
                scanResultIpAddresses.Add(scanResult.IpAddress);

                // For example, a PEC at A with service links B (available) and C (unavailable)
                // contributes [A, B].
                scanResultIpAddresses.AddRange(scanResult.ServiceLinks
                                                         .Where(sl => sl.IsAvailable)
                                                         .Select(sl => sl.IpAddress));
            }

            _deviceReportingProvider.CompleteDataReceived += DeviceReportingProviderOnCompleteDataReceived;
            // initiate second step: call the underlying plugin to directly get comple data without port scanning.
            try
            {
                // Distinct drops an address that shows up both as a PEC and as another PEC's
                // service link.
                _deviceReportingProvider.GetCompleteDataXmlAllPecs(scanResultIpAddresses.Distinct());
            }
            catch (Exception)
            {
                // If the request throws synchronously, the handler is detached again so it cannot
                // fire for a later request, and the exception is rethrown.
                _deviceReportingProvider.CompleteDataReceived -= DeviceReportingProviderOnCompleteDataReceived;
                throw;
            }
        }

        private void DeviceReportingProviderOnCompleteDataReceived(object sender, CompleteDataReceivedEventArgs e)
        {
            // The handler detaches before raising DataFetched, so a listener that starts a new
            // fetch re-subscribes from a clean state.
            _deviceReportingProvider.CompleteDataReceived -= DeviceReportingProviderOnCompleteDataReceived;
            OnDataFetched(new DataFetchCompletedEventArgs(e.Entries));
        }
    }
}
