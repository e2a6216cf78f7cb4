/*
 * Joins the SOAP port-type operations with disposal, a readable SOAP configuration and an
 * Initialize step in one service contract.
 */
using System;
using System.ServiceModel;
using DRAVEVIO.CT.Devices.Virtual.Proxy.Endpoints.SOAP;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Contracts.SOAP
{
    [ServiceContract]
    public interface ISoapContract : SOAPInterfaceV1PortType, IDisposable
    {
        ISoapConfiguration SoapConfiguration { get; }

        void Initialize();
    }
}
