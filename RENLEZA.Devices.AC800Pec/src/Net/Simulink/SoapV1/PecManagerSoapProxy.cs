using System;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    /// <summary>
    /// Responsible for talking to the Soap client
    /// </summary>
    public class PecManagerSoapProxy
    {
        private readonly Func<Uri> _getSoapUrl;

        public PecManagerSoapProxy(PecManager pecManager)
        {
            if (pecManager == null)
            {
                throw new ArgumentNullException("pecManager");
            }
            _getSoapUrl = () => pecManager.SoapUrl;
        }


        public PecManagerSoapProxy(Uri soapUrl)
        {
            _getSoapUrl = () => soapUrl;
        }

        /// <summary>
        /// Executes a soap request given a specific easy-to handle function, eg.
        /// <code>
        /// managerSoap.ExecuteSoap(
        ///     delegate(SOAPInterfaceV1 pecSoap)
        ///     { 
        ///         DeviceInfoData deviceInfo = pecSoap.GetDeviceStatusInfo();   
        ///     }
        ///  );
        /// </code>
        /// </summary>
        /// <param name="specificAction">Function specifying what to do with the soap interface</param>
        public void ExecuteSoap(Action<SOAPInterfaceV1> specificAction)
        {
            using (SOAPInterfaceV1 soapInterface = CreateKeepAliveSoapInterface())
            {
                specificAction(soapInterface);
            }
        }

        public T ExecuteSoap<T>(Func<SOAPInterfaceV1, T> specificAction)
        {
            using (SOAPInterfaceV1 soapInterface = CreateKeepAliveSoapInterface())
            {
                return specificAction(soapInterface);
            }
        }

        public SOAPInterfaceV1 CreateKeepAliveSoapInterface()
        {
            return SoapInterfaceCreator.CreateSoapInterface(_getSoapUrl());
        }
    }
}
