/*
 * Exception type that only forwards a message, an inner exception or serialized state to
 * Exception, adding no fields or behavior.
 */
using System;

namespace Taldaza.Plugins.Common.Settings.Xml
{
    public class TaldazaConfigurationException : Exception
    {
        #region ::: Constructors ::::

        public TaldazaConfigurationException()
        {
        }

        public TaldazaConfigurationException(string message)
            : base(message)
        {
        }

        public TaldazaConfigurationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Runtime serialization uses this to rebuild the exception; with no added fields, the base
        /// restores all state from info.
        /// </summary>
        protected TaldazaConfigurationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
