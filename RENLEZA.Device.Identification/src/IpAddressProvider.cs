/*
 * Turns a literal IPv4 or IPv6 address into a single http URI with the given port. Its validator
 * is an IpValidator, so composites call GetAddress only on input that parses.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Globalization;

namespace RENLEZA.Device.Identification
{
    public class IpAddressProvider : IDeviceAddressProvider
    {
        public IEnumerable<Uri> GetAddress(string address, int port)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            // Ports from 0 through 65535 inclusive are accepted.
            if (0 > port || port > 65535)
            {
                throw new ArgumentOutOfRangeException("port");
            }

            IPAddress ipAddress;
            if (!IPAddress.TryParse(address, out ipAddress))
            {
                throw new ArgumentException("invalid IP address format");
            }

            string host = ipAddress.AddressFamily == AddressFamily.InterNetworkV6
                ? "[" + ipAddress.ToString().Replace("%", "%25") + "]"
                : ipAddress.ToString();

            return new[] { new Uri(string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}", host, port)) };
        }

        public IDeviceAddressValidator Validator
        {
            get { return new IpValidator(); }
        }
    }
}
