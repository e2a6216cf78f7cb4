/*
 * Converts a numeric timestamp from the PEC into a DateTime.
 */
using System;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers
{
    internal interface ITimestampResolver
    {
        DateTime Resolve(double timestampFromPec);
    }
}
