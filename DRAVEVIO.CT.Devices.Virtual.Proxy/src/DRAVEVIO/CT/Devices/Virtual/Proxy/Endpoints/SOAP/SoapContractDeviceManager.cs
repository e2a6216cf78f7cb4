/*
 * Adapts PecManager for SOAP-contract virtual devices: both constructors pass configuration and
 * service provider through and supply a new IpAddressProvider, the second also passing a culture.
 */
using System.Globalization;
using RENLEZA.Device.Identification;
using RENLEZA.Devices.AC800Pec;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP {

    public class SoapContractDeviceManager : PecManager {
        public SoapContractDeviceManager(PecConfiguration configuration, PecServiceProvider serviceProvider)
            : base(configuration, serviceProvider, new IpAddressProvider()) {
        }

        public SoapContractDeviceManager(PecConfiguration configuration, PecServiceProvider serviceProvider, CultureInfo culture)
            : base(configuration, serviceProvider, culture, new IpAddressProvider()) {
        }
    }
}
