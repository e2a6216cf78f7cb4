/*
 * Contract for examining an exception in the context of a PecManager.
 */
using System;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    public interface IExceptionAnalyzer
    {
        void AnalyzeError(Exception error, PecManager pecManager);
    }
}
