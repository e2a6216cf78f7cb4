/*
 * Broadcasts a 2.0 and then a 1.0 CALLFORINFO request on every interface the provider returns,
 * parses each space-separated reply into a PecScanResult, and reduces the replies to one result
 * per device. Replies carrying an ID are merged by ID slot by slot, and ID-less replies that share
 * a MAC with a merged result are dropped. A final pass keeps only the lowest-protocol-version
 * result for any MAC reported more than once. ScanForPecs is the single entry point, and the
 * static helpers share no state beyond the lists passed between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace PECConfigurator.PecScanner.BL
{
    public class PecScanner : IPecScanner
    {
        private readonly INetworkInterfacesProvider _networkInterfacesProvider;
        private readonly PecScannerNetAccess _netAccess;

        /// <summary>
        /// Takes the network access object as an argument so it can be replaced. Both arguments are
        /// required, and a null throws ArgumentNullException.
        /// </summary>
        internal PecScanner(INetworkInterfacesProvider networkInterfacesProvider, PecScannerNetAccess netAccess)
        {
            if (networkInterfacesProvider == null)
                throw new ArgumentNullException("networkInterfacesProvider");
            if (netAccess == null)
                throw new ArgumentNullException("netAccess");
            _networkInterfacesProvider = networkInterfacesProvider;
            _netAccess = netAccess;
        }

        public PecScanner(INetworkInterfacesProvider networkInterfacesProvider)
            : this(networkInterfacesProvider, new PecScannerNetAccess())
        {
        }

        /// <summary>
        /// Every reply is parsed before filtering, so a reply missing all keys still yields a
        /// result with null fields and no interfaces.
        /// </summary>
        public IEnumerable<PecScanResult> ScanForPecs(TimeSpan timeout)
        {
            var stringPecsFound = ScanForPecAnswers(timeout);
            var pecsFound = stringPecsFound.Select(PecAnswerParser.Parse).ToList();
            return FilterPecs(pecsFound);
        }

        /// <summary>
        /// The order matters. ID replies are taken out and merged first, so the ID-less cleanup
        /// compares against complete merged interface sets. The MAC-based dedupe runs last, over
        /// the combined list.
        /// </summary>
        private static IEnumerable<PecScanResult> FilterPecs(List<PecScanResult> pecsFound)
        {
            // Whitespace-only IDs count as missing, so those replies stay in the ID-less list.
            var pecsWithId = pecsFound.Where(p => !string.IsNullOrWhiteSpace(p.Id)).ToArray();
            foreach (var pecScanResult in pecsWithId)
                pecsFound.Remove(pecScanResult);
            var mergedPecs = MergePecs(pecsWithId);
            RemoveDuplicatedAnswers(pecsFound, mergedPecs);
            pecsFound.AddRange(mergedPecs);
            return RemoveDuplicates(pecsFound);
        }

        private static IEnumerable<PecScanResult> RemoveDuplicates(IEnumerable<PecScanResult> pecsFound)
        {
            // Reuses the caller's list when it already is one; it is replaced by a sorted copy
            // below before anything is removed.
            IList<PecScanResult> pecs = pecsFound as IList<PecScanResult> ?? pecsFound.ToList();

            var macAddressesWhichAppearMoreThanOnce =
                pecs.SelectMany(p => p.NetInterfaces)
                    .Where(p => p != null)
                    .Select(p => p.MacAddress)
                    .GroupBy(p => p)
                    .Where(g => g.Count() > 1)
                    .Select(p => p.Key)
                    .ToArray();

            //Pecs with older protocol (Version 1.0) must not be destroyed !!!
            pecs = pecs.OrderBy(p => p.ProtocolVersion).ToList();
            // OrderBy is stable, so among equal versions the original order decides. For each
            // repeated MAC the first result carrying it survives and all later ones are removed.
            // With one reply at V=1.0 and another at V=2.0 sharing a MAC, the 2.0 one goes, since
            // "1.0" sorts before "2.0".
            foreach (var macAddress in macAddressesWhichAppearMoreThanOnce)
            {
                var pecToDelete =
                    pecs.Where(p => p.NetInterfaces.Any(g => g != null && g.MacAddress == macAddress)).Skip(1).ToArray();
                foreach (var pecToDel in pecToDelete)
                    pecs.Remove(pecToDel);
            }
            return pecs;
        }

        private static void RemoveDuplicatedAnswers(List<PecScanResult> pecsFound, IEnumerable<PecScanResult> pecsFoundV2)
        {
            // Collects every MAC in the merged ID results. Any ID-less reply that reports even one
            // of them is dropped entirely, not just that interface.
            var macAdressesFromV2 = pecsFoundV2.SelectMany(p => p.NetInterfaces).Where(p => p != null).Select(p => p.MacAddress).Distinct().ToArray();
            var pecsToRemove = pecsFound.Where(p => p.NetInterfaces.Any(g => g != null && macAdressesFromV2.Contains(g.MacAddress))).ToArray();
            foreach (var pecScanResultToRemove in pecsToRemove)
                pecsFound.Remove(pecScanResultToRemove);
        }

        /// <summary>
        /// Groups by ID and combines interface slots. The array is sized from the first reply, and
        /// each later reply overwrites every slot it has filled. For example, a reply with only
        /// slot 0 and another with only slot 1 yield one result with both. Version and hardware
        /// come from the first reply in the group.
        /// </summary>
        private static PecScanResult[] MergePecs(IEnumerable<PecScanResult> pecsWithIds)
        {
            var mergedPecs = pecsWithIds.GroupBy(p => p.Id).Select(p =>
                                                                       {
                                                                           var pec =
                                                                               p.First();
                                                                           var newNetInterfaces =
                                                                               new PecNetInterface[
                                                                                   pec.NetInterfaces.Length];
                                                                           foreach (var pecFound in p)
                                                                           {
                                                                               for (int i = 0;
                                                                                    i < pecFound.NetInterfaces.Length;
                                                                                    i++)
                                                                               {
                                                                                   if (pecFound.NetInterfaces[i] !=
                                                                                       null)
                                                                                   {
                                                                                       newNetInterfaces[i] =
                                                                                           pecFound.NetInterfaces[i];
                                                                                   }
                                                                               }
                                                                           }
                                                                           return new PecScanResult(
                                                                               pec.ProtocolVersion, pec.Hardware,
                                                                               newNetInterfaces, pec.Id);
                                                                       }).ToArray();
            return mergedPecs;
        }

        private IEnumerable<string> ScanForPecAnswers(TimeSpan timeout)
        {
            var networkInterfaces = _networkInterfacesProvider.GetInterfaces().ToArray();
            // V2 is sent first, so its replies precede V1 replies in the combined sequence and in
            // each ID group during merging.
            var resultsV2 = _netAccess.SendBroadcastAndListen("V=2.0 DEST=ALL CMD=CALLFORINFO", timeout, networkInterfaces);
            var resultsV1 = _netAccess.SendBroadcastAndListen("V=1.0 DEST=ALL CMD=CALLFORINFO", timeout, networkInterfaces);
            return resultsV2.Concat(resultsV1);
        }

        private static class PecAnswerParser
        {
            public static PecScanResult Parse(string answer)
            {
                var netInterfaces = new PecNetInterface[3];
                // Keys and values are separated by single spaces, so a value containing a space
                // would be cut at it.
                var attributes = answer.Split(' ');
                var hardware = GetValueFromMessage(attributes, "HW");
                var protocolVersion = GetValueFromMessage(attributes, "V");
                var defaultGateway = GetValueFromMessage(attributes, "GW");
                var id = GetValueFromMessage(attributes, "ID");
                // Slots 0 to 2 read the keys numbered 1 to 3. A slot stays null when none of its
                // MAC, IP or NM keys is present, and the single GW value is attached to every
                // filled slot.
                for (int i = 0; i < netInterfaces.Length; i++)
                {
                    var mac = GetValueFromMessage(attributes, "MAC" + (i + 1));
                    var ip = GetValueFromMessage(attributes, "IP" + (i + 1));
                    var sm = GetValueFromMessage(attributes, "NM" + (i + 1));
                    if (mac != null || ip != null || sm != null)
                        netInterfaces[i] = new PecNetInterface(mac, ip, sm, defaultGateway);
                }
                return new PecScanResult(protocolVersion, hardware, netInterfaces, id);
            }

            private static string GetValueFromMessage(IEnumerable<string> attributes, string key)
            {
                // Returns the text after the first '=' of the first attribute whose key matches,
                // or null when the key is absent. The appended '=' stops key "V" from matching an
                // attribute such as "VX=1".
                return attributes.Where(attrib => attrib.StartsWith(key + "="))
                    .Select(attrib => attrib.Substring(attrib.IndexOf('=') + 1))
                    .FirstOrDefault();
            }
        }
    }
}
