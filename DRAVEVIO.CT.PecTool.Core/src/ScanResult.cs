/*
 * Wraps the scan data for one address and can be created only through two factories. A successful
 * result carries the scanned data and reports CanReturnCompleteData as true. A failed result holds
 * only the IP address with no service links and reports false. IpAddress is read from the data's
 * DeviceId in both cases.
 */
namespace DRAVEVIO.CT.PecTool.Core
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using global::RENLEZA.Devices.AC800Pec.Net.Services.DeviceReporting;

    public class ScanResult
    {
        private readonly ScanData _data;
        private readonly bool _canReturnCompleteData;

        public bool CanReturnCompleteData
        {
            get
            {
                return _canReturnCompleteData;
            }
        }

        public string IpAddress
        {
            get
            {
                return _data.DeviceId;
            }
        }

        public IEnumerable<ServiceLink> ServiceLinks
        {
            get
            {
                return _data.ServiceLinks;
            }
        }

        private ScanResult(ScanData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            _data = data;
            _canReturnCompleteData = true;
        }

        private ScanResult(string ipAddress)
        {
            // A failed result still owns a ScanData, so IpAddress and ServiceLinks work without
            // null checks, and ServiceLinks is empty.
            _data = new ScanData(ipAddress, Enumerable.Empty<ServiceLink>());
            _canReturnCompleteData = false;
        }

        public static ScanResult CreateFailedResult(string ipAddress)
        {
            return new ScanResult(ipAddress);
        }

        public static ScanResult CreateSuccessfulResult(ScanData data)
        {
            return new ScanResult(data);
        }
    }
}
