/*
 * Accepts any string that IPAddress.TryParse reads as IPv4 or IPv6. A null string throws instead
 * of returning false.
 */
using System;
using System.Net;

namespace RENLEZA.Device.Identification
{
    public class IpValidator : IDeviceAddressValidator
    {
        public bool Validate(string address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            IPAddress ipAddress;
            return IPAddress.TryParse(address, out ipAddress);
        }
    }
}
