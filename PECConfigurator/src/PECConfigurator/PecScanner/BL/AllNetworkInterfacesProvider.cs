/*
 * Returns every interface the operating system reports, with no filtering by type or status;
 * address filtering happens later, when addresses are collected.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace PECConfigurator.PecScanner.BL
{
    public class AllNetworkInterfacesProvider : INetworkInterfacesProvider
    {
        public IEnumerable<NetworkInterface> GetInterfaces()
        {
            return NetworkInterface.GetAllNetworkInterfaces();
        }
    }
}
