/*
 * Turns a PEC timestamp into local time. When the converter rejects the value with
 * ArgumentOutOfRangeException, the resolver logs the current time and the raw tick value as an
 * error and returns the current local time, so callers always get a usable DateTime for that case.
 */
#region Using
using System;
using System.Diagnostics;
using RENLEZA.Core.Log;
using RENLEZA.Devices.AC800Pec.Net.PecTime;
using RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.Enums.Resources;
#endregion
namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SOAP.PecSoapSignalsHandlers.TimestampResolvers
{
    internal class PecTimestampResolver : ITimestampResolver
    {
        public DateTime Resolve(double timestampFromPec)
        {
            try
            {
                return PecDateTimeConverter.PecTimestampToLocalTime(timestampFromPec);
            }
            catch (ArgumentOutOfRangeException)
            {
                var timeNow = DateTime.Now;
                // The ticks are computed only for the log message, so the bad raw value can be
                // inspected.
                var ticks = PecDateTimeConverter.PecTimestampToTicks(timestampFromPec);
                CTLog.Instance.Log(string.Format(Strings.InvalidSoapDpTimestamp, timeNow, ticks), TraceEventType.Error);
                return DateTime.Now;
            }
        }
    }
}
