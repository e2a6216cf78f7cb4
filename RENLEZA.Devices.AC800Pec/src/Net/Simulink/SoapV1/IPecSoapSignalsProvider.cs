/*
 * Contract that returns the list of full signal infos.
 */
using System.Collections.Generic;

using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    public interface IPecSoapSignalsProvider
    {
        IList<FullSignalInfo> GetAllSignals();
    }
}
