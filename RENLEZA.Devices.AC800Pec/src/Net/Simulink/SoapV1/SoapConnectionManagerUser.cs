/*
 * Base for classes that need a connection manager: the constructor rejects null, and subclasses
 * reach the same instance through the protected property.
 */
using System;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal class SoapConnectionManagerUser
    {
        private readonly ISoapConnectionManager _soapConnectionManager;

        protected ISoapConnectionManager SoapConnectionManager
        {
            get { return _soapConnectionManager; }
        }

        public SoapConnectionManagerUser(ISoapConnectionManager soapConnectionManager)
        {
            if (soapConnectionManager == null)
                throw new ArgumentNullException("soapConnectionManager");

            _soapConnectionManager = soapConnectionManager;
        }
    }
}
