/*
 * Holds the result of a device scan: the device id plus service-link entries, each an IP address
 * string with an availability flag. Both types are immutable after construction, but the
 * ServiceLinks sequence is kept as passed, which from Scan is a deferred LINQ query.
 */
using System.Collections.Generic;

namespace RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting
{
    public class ScanData
    {
        private readonly string _deviceId;
        private readonly IEnumerable<ServiceLink> _serviceLinks;

        public string DeviceId { get { return _deviceId; } }
        public IEnumerable<ServiceLink> ServiceLinks { get { return _serviceLinks; } }

        public ScanData(string deviceId, IEnumerable<ServiceLink> serviceLinks)
        {
            _deviceId = deviceId;
            _serviceLinks = serviceLinks;
        }
    }

    public class ServiceLink
    {
        private readonly string _ipAddress;
        private readonly bool _isAvailable;

        public string IpAddress { get { return _ipAddress; } }
        public bool IsAvailable { get { return _isAvailable; } }

        public ServiceLink(string ipAddress, bool isAvailable)
        {
            _ipAddress = ipAddress;
            _isAvailable = isAvailable;
        }
    }
}
