/*
 * Writes a warning to the log for a data point id rejected as invalid, formatting the id into a
 * resource message and attaching the exception.
 */
using System.Diagnostics;
using RENLEZA.Core.Log;
using RENLEZA.Core.Platform;
using RENLEZA.Devices.AC800Pec.Net.Services.Resources;
using RENLEZA.Devices.Services.FastTrending;

namespace RENLEZA.Devices.AC800Pec.Net.Services.Util
{
    internal static class InvalidDataPointLogger
    {
        public static void LogInvalidDataPoint(int id, InvalidDataPointException ex)
        {
            CTLog.Instance.Log(string.Format(Strings.InvalidDataPointId, id), ex, TraceEventType.Warning);
        }
    }
}
