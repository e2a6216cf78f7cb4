/*
 * Exception for a signal id that cannot be served. Its message is the id in invariant-culture
 * digits, and the serialization constructor restores it after serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class SignalUnavailable : Exception
    {
        public SignalUnavailable(uint signalId)
            : base( signalId.ToString(CultureInfo.InvariantCulture))
        {
        }

        protected SignalUnavailable(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
