/*
 * Declares two exception types that add no state of their own and only pass a message, an inner
 * cause or serialized data to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace DRAVEVIO.CT.Devices.Virtual.Proxy.Devices.Common
{
    [Serializable]
    public class TrendingRecorderUnavailable : Exception
    {
        public TrendingRecorderUnavailable()
        {
        }

        public TrendingRecorderUnavailable(string message) : base(message)
        {
        }

        public TrendingRecorderUnavailable(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The serialization runtime calls this when rebuilding the exception; only base Exception
        /// state is restored, since the class declares no fields.
        /// </summary>
        protected TrendingRecorderUnavailable(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public class TransientRecorderUnavailable : Exception
    {
        public TransientRecorderUnavailable()
        {
        }

        public TransientRecorderUnavailable(string message) : base(message)
        {
        }

        public TransientRecorderUnavailable(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// A field added to this class would also need writing in a GetObjectData override and
        /// reading back here, or deserialization would drop it.
        /// </summary>
        protected TransientRecorderUnavailable(SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
