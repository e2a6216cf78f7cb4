/*
 * Creates a bound broadcast socket for one local address, or null when that address cannot be
 * used.
 */
using System.Net;

namespace PECConfigurator.PecScanner.BL
{
    internal interface IPecScannerSocketCreator
    {
        PecScannerBroadcastSocketData CreateSocket(IPAddress address);
    }
}
