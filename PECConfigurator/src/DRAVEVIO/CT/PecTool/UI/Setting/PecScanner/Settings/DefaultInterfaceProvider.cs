/*
 * Supplies at most one network interface, the first one the operating system reports, so scans and
 * sends through this provider use a single adapter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using PECConfigurator.PecScanner.BL;

namespace DRAVEVIO.CT.PecTool.UI.Setting.PecScanner.Settings
{
    public class DefaultInterfaceProvider : INetworkInterfacesProvider
    {
        public IEnumerable<NetworkInterface> GetInterfaces()
        {
            var allInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            // An empty adapter list gives an empty sequence rather than null, so callers can
            // enumerate the result without checks.
            if (allInterfaces.Length > 0)
            {
                return allInterfaces.Take(1);
            }

            return Enumerable.Empty<NetworkInterface>();
        }
    }
}
