/*
 * Abstracts running actions against a SOAPInterfaceV1, with or without a result. It also exposes a
 * keep-alive instance, a write-only connection status and error analysis.
 */
using System;

using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;
using RENLEZA.Core.Platform.Devices;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal interface ISoapConnectionManager
    {
        void ExecuteSoap(Action<SOAPInterfaceV1> specificAction);

        T ExecuteSoap<T>(Func<SOAPInterfaceV1, T> specificAction);

        SOAPInterfaceV1 KeepAliveInstance { get; }

        DeviceStatusCode ConnectionState { set; }

        void AnalyzeError(Exception error);
    }
}
