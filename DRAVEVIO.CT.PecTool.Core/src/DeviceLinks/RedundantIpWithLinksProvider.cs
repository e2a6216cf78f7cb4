/*
 * Groups the device links reported by several controllers by their shared controller ID. Within
 * each group, it pairs the first (IP, link) with each of the others. Entries without data or
 * without a DeviceLinks collection are dropped first. If fewer than two entries remain, no pairs
 * are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Plugins.DeviceDataCollection.Serializers;
using RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;

namespace DRAVEVIO.CT.PecTool.Core.DeviceLinks
{
	internal class RedundantIpWithLinksProvider : IDeviceReportingBasedIpWithLinkProvider
	{
		public IEnumerable<Tuple<IpWithLink, IpWithLink>> GetAllPairs(IEnumerable<DeviceReportingEntry> entries)
		{
			if (entries == null)
				throw new ArgumentNullException("entries");

			var entriesList = entries.Where(entry => entry.HasData && entry.Data.DeviceLinks != null).ToList();
			if (entriesList.Count < 2) // Redundant DeviceLinks doesn't exist
				return Enumerable.Empty<Tuple<IpWithLink, IpWithLink>>();

			IDictionary<string, List<IpWithLink>> ipWithLinksByControllerId = GetIpWithLinksByControllerId(entriesList);
			var allPairs = new List<Tuple<IpWithLink, IpWithLink>>();
			foreach (string controllerId in ipWithLinksByControllerId.Keys) {
				List<IpWithLink> ipWithLinks = ipWithLinksByControllerId[controllerId];
				if (ipWithLinks.Count == 0)
					continue;
				
				allPairs.AddRange(CreatePairs(ipWithLinks));
			}

			return allPairs;
		}

		/// <summary>
		/// Pairs build a star rather than all combinations. For example, the group [A, B, C] gives
		/// (A, B) and (A, C) but not (B, C), and a one-element group gives no pairs.
		/// </summary>
		private IEnumerable<Tuple<IpWithLink, IpWithLink>> CreatePairs(List<IpWithLink> allControllers)
		{
			IpWithLink first = allControllers.First();
			return allControllers.Skip(1).Select(second => Tuple.Create(first, second));
		}

		private IDictionary<string, List<IpWithLink>> GetIpWithLinksByControllerId(IEnumerable<DeviceReportingEntry> entriesList) {
			var result = new Dictionary<string, List<IpWithLink>>();
			foreach (DeviceReportingEntry entry in entriesList) {
				// Skips null links, links without controller data and links whose controller ID is
				// empty or whitespace, so every dictionary key is a non-blank ID.
				foreach (DeviceLink deviceLink in entry.Data.DeviceLinks.Where(dl => dl != null && dl.ControllerData != null && !string.IsNullOrWhiteSpace(dl.ControllerData.ID))) {
					string controllerId = deviceLink.ControllerData.ID;
					List<IpWithLink> ipWithLinkList;
					if (!result.TryGetValue(controllerId, out ipWithLinkList)) {
						ipWithLinkList = new List<IpWithLink>();
						result.Add(controllerId, ipWithLinkList);
					}
					// One entry can add several links to the same group if more than one of its
					// links reports the same controller ID.
					ipWithLinkList.Add(new IpWithLink(entry.IpAddress, deviceLink.LinkNumber));
				}
			}

			return result;
		}
	}
}
