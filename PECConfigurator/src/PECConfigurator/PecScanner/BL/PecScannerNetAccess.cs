/*
 * Sends text commands as UDP broadcasts from every IPv4 address of the chosen interfaces, collects
 * replies, and pings addresses. Addresses come from a lazy iterator over the interfaces, and each
 * address gets its own socket from the socket creator. Addresses whose socket cannot be bound are
 * skipped. Every outgoing payload gets the same fixed prefix before ASCII encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using RENLEZA.Core.Log;

namespace PECConfigurator.PecScanner.BL
{
    internal class PecScannerNetAccess
    {
        private readonly IPecScannerSocketCreator _socketCreator;

        public PecScannerNetAccess()
        {
            this._socketCreator = new PecScannerSocketCreator();
        }

        public IEnumerable<string> SendBroadcastAndListen(string message, TimeSpan timeout,
                                                          IEnumerable<NetworkInterface> configuredInterfaces)
        {
            if (message == null)
                throw new ArgumentNullException("message");

            if (configuredInterfaces == null)
                throw new ArgumentNullException("configuredInterfaces");

            // The query is deferred: nothing is sent until the caller enumerates the result,
            // addresses are scanned one after another, and enumerating the result twice scans
            // again.
            var tasks =
                from address in GetAllConfiguredAddresses(configuredInterfaces)
                let addressCopy = address
                select PecScannerNetAccessEx.ScanNetworkOnInterface(message, timeout, addressCopy, _socketCreator);
            
            return tasks.SelectMany(task => task);
        }

        public bool IpExists(string ipAddress)
        {
            try
            {
                var ping = new Ping();
                // Waits up to 500 ms. Any failure, including a null or unresolvable address, is
                // reported as the address not existing.
                var reply = ping.Send(ipAddress, 500);
                if (reply.Status == IPStatus.Success) return true;
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public void SendMessageToPec(string message, IEnumerable<NetworkInterface> configuredInterfaces)
        {
            // The same message goes out once per configured address, and no answer is awaited.
            foreach (var address in GetAllConfiguredAddresses(configuredInterfaces))
            {
                var socketData = _socketCreator.CreateSocket(address);
                if (socketData == null)
                {
                    continue; // this network interface probably does not support SSDC; try the next one
                }

                using (socketData.SenderSocket) // Dispose the sender socket after use
                {
                    // Encode: Cannot be used from outside this class
                    var buffer = Encoding.ASCII.GetBytes("DRAVEVIO " + message);

                    socketData.SenderSocket.SendTo(buffer, socketData.DestinationEndpoint);
                    socketData.SenderSocket.Close();
                }
            }
        }

        private static IEnumerable<IPAddress> GetAllConfiguredAddresses(
            IEnumerable<NetworkInterface> configuredInterfaces)
        {
            foreach (var networkInterface in configuredInterfaces)
            {
                // Excluding every InterNetworkV6 address already covers the link-local ones, so
                // only IPv4 addresses pass; an interface with two IPv4 addresses yields both.
                foreach (
                    var address in
                        networkInterface.GetIPProperties().UnicastAddresses.Where(
                            a => !a.Address.IsIPv6LinkLocal && a.Address.AddressFamily != AddressFamily.InterNetworkV6))
                {
                    yield return address.Address;
                }
            }
        }
    }
}
