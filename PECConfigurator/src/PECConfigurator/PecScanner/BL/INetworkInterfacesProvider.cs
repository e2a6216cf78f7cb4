/*
 * Decides which local network adapters scans and device messages go out on.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace PECConfigurator.PecScanner.BL
{
    public interface INetworkInterfacesProvider
    {
        IEnumerable<NetworkInterface> GetInterfaces();
    }
}
