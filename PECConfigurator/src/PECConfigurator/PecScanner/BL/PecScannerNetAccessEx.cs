/*
 * Runs one broadcast-and-listen exchange on a single local address, and offers a check that an
 * address can be used for scanning. ScanNetworkOnInterface binds a socket through the creator,
 * discards one pending datagram, broadcasts the prefixed request, then collects distinct replies
 * until a receive times out. CanScanIpAddress runs that exchange for both protocol versions and
 * reports only whether it finished without an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using RENLEZA.Core.Log;

namespace PECConfigurator.PecScanner.BL
{
    public static class PecScannerNetAccessEx
    {
        public static bool CanScanIpAddress(IPAddress ipAddress)
        {
            try
            {
                var timeout = TimeSpan.FromMilliseconds(1000);
                // If the bind fails, this returns false at once without sending anything.
                // Otherwise the probe is closed so the scans can bind the same address and port
                // again.
                var probe = new PecScannerSocketCreator().CreateSocket(ipAddress);
                if (probe == null)
                    return false;
                probe.SenderSocket.Close();
                // The replies are discarded. Each scan listens at least one second after a
                // successful send, so this call usually blocks for two seconds or more.
                ScanNetworkOnInterface("V=1.0 DEST=ALL CMD=CALLFORINFO", timeout, ipAddress, new PecScannerSocketCreator());
                ScanNetworkOnInterface("V=2.0 DEST=ALL CMD=CALLFORINFO", timeout, ipAddress, new PecScannerSocketCreator());
            }
            catch(Exception ex)
            {
                return false;
            }

            return true;
        }

        internal static IEnumerable<string> ScanNetworkOnInterface(string message, TimeSpan timeout, IPAddress address,
                                        IPecScannerSocketCreator socketCreator)
        {
            if (address == null)
                throw new ArgumentNullException("address");

            var scanData = socketCreator.CreateSocket(address);

            if (scanData == null)
            {
                return Enumerable.Empty<string>(); // this network interface probably does not support SSDC; try the next one
            }

            using (var senderSocket = scanData.SenderSocket)// Dispose the sender socket after use
            {
                var result = new List<string>();

                var buf = new byte[4096];

                // Clean the buffer
                if (scanData.SenderSocket.Available > 0)
                {
                    // Reads at most one waiting datagram, so an earlier reply is not counted as an
                    // answer to this request.
                    scanData.SenderSocket.Receive(buf);
                }

                // Encode: Cannot be used from outside this class
                var sendbuf = Encoding.ASCII.GetBytes("DRAVEVIO " + message);

                try
                {
                    scanData.SenderSocket.SendTo(sendbuf, scanData.DestinationEndpoint);
                }
                catch
                {
                    // This should only happen if we don't have network access 
                    // (empty switch, disconnected network adapter etc)
                    return result;
                }

                // The timeout applies to each Receive call, not to the whole loop. For example,
                // 1.5 s becomes 1500 ms, and listening goes on as long as replies keep arriving
                // less than that apart. A zero timeout makes Receive wait without limit.
                scanData.SenderSocket.ReceiveTimeout = Convert.ToInt32(timeout.TotalMilliseconds);
                
                try
                {
                    int numBytesReceived;
                    while ((numBytesReceived = scanData.SenderSocket.Receive(buf)) > 0)
                    {
                        var answer = Encoding.ASCII.GetString(buf, 0, numBytesReceived);

                        // Keeps only prefixed INFO answers. A request such as "CMD=CALLFORINFO"
                        // does not contain "CMD=INFO", so an echo of the request is dropped.
                        // Identical answers are stored once.
                        if (answer.StartsWith("DRAVEVIO ") && answer.IndexOf("CMD=INFO") != -1)
                        {
                            if (!result.Contains(answer))
                            {
                                result.Add(answer);
                            }
                        }
                    }
                }
                catch (SocketException ex)
                {
                    // Any other socket error propagates to the caller, after the using block has
                    // disposed the socket.
                    if (ex.SocketErrorCode != SocketError.TimedOut && ex.SocketErrorCode != SocketError.Interrupted && ex.SocketErrorCode != SocketError.WouldBlock) // Mono on Linux reports a receive timeout as WouldBlock
                        throw;
                }

                scanData.SenderSocket.Close();

                return result;
            }
        }
    }
}
