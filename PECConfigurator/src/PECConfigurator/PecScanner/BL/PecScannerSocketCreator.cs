/*
 * Builds a UDP socket bound to a given local address on the protocol's listen port, with
 * broadcasting switched on. It is paired with a destination at the limited broadcast address on
 * the target port. A binding failure is logged as a warning and turned into null, which callers
 * treat as "skip this address".
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using RENLEZA.Core.Log;

namespace PECConfigurator.PecScanner.BL
{
    internal class PecScannerSocketCreator : IPecScannerSocketCreator
    {
        public PecScannerBroadcastSocketData CreateSocket(IPAddress address)
        {
            var senderSocketEndpoint = new IPEndPoint(address, PecScannerProtocol.PORT_LISTEN);
            var senderSocket = new Socket(senderSocketEndpoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            try
            {
                senderSocket.Bind(senderSocketEndpoint);
            }
            catch (SocketException ex)
            {
                var message = string.Format("Failed to bind to the following network adapter: {0}",
                                                address);
                CTLog.Instance.Log(message, ex, TraceEventType.Warning);
                // Closing here releases the socket that failed to bind, since the caller only
                // receives null.
                senderSocket.Close();
                // this network interface probably does not support SSDC,
                // so just return
                return null;
            }


            // This enables sending a packet to 255.255.255.255
            senderSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);

            var destinationEndpoint = new IPEndPoint(IPAddress.Broadcast, PecScannerProtocol.PORT_TARGET);
            // The caller owns the returned socket and must close it. The destination is the same
            // for every local address.
            return new PecScannerBroadcastSocketData {SenderSocket = senderSocket, DestinationEndpoint = destinationEndpoint};
        }
    }
}
