/*
 * Picks the network interfaces whose names match a wildcard pattern fixed at construction, where *
 * stands for any run of characters and ? for exactly one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using PECConfigurator.PecScanner.BL;

namespace DRAVEVIO.CT.PecTool.UI.Setting.PecScanner.Settings
{
    public class MatchingNameInterfacesProvider : INetworkInterfacesProvider
    {
        private readonly string _matchingText;

        public MatchingNameInterfacesProvider(string matchingText)
        {
            _matchingText = matchingText;
        }


        public IEnumerable<NetworkInterface> GetInterfaces()
        {
            var allInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            // Escaping first makes every other character literal, and the anchors force a
            // whole-name match: "eth*" becomes ^eth.*$, which accepts "eth0" but not "veth0".
            var wildcard = "^" + Regex.Escape(_matchingText).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return allInterfaces.Where(i => Regex.IsMatch(i.Name, wildcard));
        }
    }
}
