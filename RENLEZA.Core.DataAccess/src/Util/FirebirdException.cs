/*
 * Every constructor hands its arguments unchanged to Exception, so this type adds no state beyond
 * message and inner cause.
 */
using System;

namespace RENLEZA.Core.DataAccess.Util
{
    [Serializable]
    public class FirebirdException : Exception
    {
        public FirebirdException() { }

        public FirebirdException(string message) : base(message) { }

        public FirebirdException(string message, Exception inner)
            : base(message, inner) { }

        /// <summary>
        /// Runs during deserialization, restoring the base Exception state from the serialized
        /// data.
        /// </summary>
        protected FirebirdException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
