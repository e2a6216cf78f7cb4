using System;
using System.Net;
using RENLEZA.Devices.AC800Pec.WebReference.PecSoapV1;

namespace RENLEZA.Devices.AC800Pec.Net.Simulink.SoapV1
{
    internal static class SoapInterfaceCreator
    {
        /// <summary>
        /// Creates the SOAP interface.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>The created SOAP interface.</returns>
        public static SOAPInterfaceV1 CreateSoapInterface(Uri url)
        {
            var soapInterface = new SOAPInterfaceV1();

            if (url != null)
            {
                soapInterface.Url = url.ToString();
            }
            else
            {
                soapInterface.Url = "http://" + IPAddress.None;
            }

            return soapInterface;
        }

        /// <summary>
        /// Creates the SOAP interface.
        /// </summary>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="port">The port.</param>
        /// <returns>The created SOAP interface.</returns>
        public static SOAPInterfaceV1 CreateSoapInterface(string ipAddress, int port)
        {
            var url = new Uri(string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                "http://{0}:{1}", ipAddress, port));
            return CreateSoapInterface(url);
        }
    }
}
