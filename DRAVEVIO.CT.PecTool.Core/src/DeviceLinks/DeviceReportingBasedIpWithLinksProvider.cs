/*
 * Fetches device-reporting entries from all PECs and turns them into pairs of (IP address, link
 * number) through the injected IDeviceReportingBasedIpWithLinkProvider. GetAllPairs starts a
 * broadcasting reporter and blocks on a ManualResetEvent until the reporter's DataFetched event
 * delivers the entries. It then passes those entries to the injected provider. The handler is
 * detached and the wait handle disposed in a finally block, whether the call returns or throws.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DRAVEVIO.CT.PecTool.Core.Target;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
using DRAVEVIO.CT.Plugins.DeviceReportingXml;
using RENLEZA.Framework.Plugins.Devices;
using PECConfigurator.PecScanner.BL;

namespace DRAVEVIO.CT.PecTool.Core.DeviceLinks {
	internal class DeviceReportingBasedIpWithLinksProvider : IIpWithLinkProvider {
		private readonly Lazy<IDeviceRegistry> _lazyDeviceRegistry;
		private readonly Lazy<IPecScanner> _lazyPecScanner;
		private readonly IDeviceReportingBasedIpWithLinkProvider _basedIpWithLinkProvider;

		public DeviceReportingBasedIpWithLinksProvider(Lazy<IDeviceRegistry> lazyDeviceRegistry, Lazy<IPecScanner> lazyPecScanner, IDeviceReportingBasedIpWithLinkProvider basedIpWithLinkProvider) {
			if (lazyDeviceRegistry == null)
				throw new ArgumentNullException("lazyDeviceRegistry");
			if (lazyPecScanner == null)
				throw new ArgumentNullException("lazyPecScanner");
			if (basedIpWithLinkProvider == null)
				throw new ArgumentNullException("basedIpWithLinkProvider");

			_lazyDeviceRegistry = lazyDeviceRegistry;
			_lazyPecScanner = lazyPecScanner;
			_basedIpWithLinkProvider = basedIpWithLinkProvider;
		}

		public IEnumerable<Tuple<IpWithLink, IpWithLink>> GetAllPairs() {
			var waitHandleCompleteData = new ManualResetEvent(false);
			IEnumerable<DeviceReportingEntry> entries = null;

			// The handler casts the event args to CompleteDataReceivedEventArgs and stores the
			// entries before calling Set, so the waiting thread finds them filled in once it is
			// released.
			EventHandler<DataFetchCompletedEventArgs> receiver = (sender, e) => {
				entries = ((CompleteDataReceivedEventArgs) e).Entries;
				waitHandleCompleteData.Set();
			};

			var completeDeviceReporter = new BroadcastingCompleteDeviceReporter(_lazyPecScanner);
			try {
				completeDeviceReporter.Init(_lazyDeviceRegistry);
				// Subscribing must come before GetCompleteDataXmlAllPecs, so that a completion
				// raised during the fetch is not missed.
				completeDeviceReporter.DataFetched += receiver;

				completeDeviceReporter.GetCompleteDataXmlAllPecs();
				// WaitOne has no timeout, so this call returns only after the receiver has
				// signalled the event.
				waitHandleCompleteData.WaitOne();

				return _basedIpWithLinkProvider.GetAllPairs(entries);
			} finally {
				completeDeviceReporter.DataFetched -= receiver;
				waitHandleCompleteData.Dispose();
			}
		}
	}
}
