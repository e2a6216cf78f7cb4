/*
 * SOAP proxy of the controller's first web-service interface (firmware 4 and below), used by
 * PecSoapClientV1: the operations that client calls, document/literal wrapped in the
 * urn:pecv1-webservices namespace, with an empty SOAPAction, as the later SOAPInterfaceV1 proxy.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LansaLin.DA.PecSoap.SoapInterface
{
    [WebServiceBinding(Name = "SOAPInterface", Namespace = "urn:pecv1-webservices")]
    public class SOAPInterface : SoapHttpClientProtocol
    {
        public SOAPInterface()
        {
            Url = Properties.Settings.Default.LansaLin_DA_PecSoap_SoapInterface_SOAPInterface;
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:pecv1-webservices", ResponseNamespace = "urn:pecv1-webservices", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("ControllerType")]
        public string GetControllerType()
        {
            return (string) Invoke("GetControllerType", new object[0])[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:pecv1-webservices", ResponseNamespace = "urn:pecv1-webservices", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Reboot()
        {
            Invoke("Reboot", new object[0]);
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:pecv1-webservices", ResponseNamespace = "urn:pecv1-webservices", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("IPPortConfig")]
        public IPPortConfig[] GetIPConfig(out IPGatewayConfig IPGatewayConfig)
        {
            object[] results = Invoke("GetIPConfig", new object[0]);
            IPGatewayConfig = (IPGatewayConfig) results[1];
            return (IPPortConfig[]) results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:pecv1-webservices", ResponseNamespace = "urn:pecv1-webservices", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void MakeDir(string Dir)
        {
            Invoke("MakeDir", new object[] { Dir });
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:pecv1-webservices", ResponseNamespace = "urn:pecv1-webservices", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("MemInfo")]
        public MemInfo GetResourceInfo(out DiscInfo DiscInfo)
        {
            object[] results = Invoke("GetResourceInfo", new object[0]);
            DiscInfo = (DiscInfo) results[1];
            return (MemInfo) results[0];
        }

        [SoapDocumentMethod("", RequestNamespace = "urn:pecv1-webservices", ResponseNamespace = "urn:pecv1-webservices", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void StopApplication()
        {
            Invoke("StopApplication", new object[0]);
        }
    }

    [XmlType(Namespace = "urn:pecv1-webservices")]
    public class IPPortConfig
    {
        public uint Port;
        public string IpAddr;
        public string Netmask;
        public string MacAddr;
    }

    [XmlType(Namespace = "urn:pecv1-webservices")]
    public class IPGatewayConfig
    {
        public string IpAddr;
    }

    [XmlType(Namespace = "urn:pecv1-webservices")]
    public class MemInfo
    {
        public uint TotalSize;
        public uint FreeSize;
        public uint UsedSize;
    }

    [XmlType(Namespace = "urn:pecv1-webservices")]
    public class DiscInfo
    {
        public uint TotalSize;
        public uint FreeSize;
        public uint UsedSize;
        public UsedDiscInfo UsedDiscInfo;
    }

    [XmlType(Namespace = "urn:pecv1-webservices")]
    public class UsedDiscInfo
    {
        public uint ApplSize;
        public uint FpgaSize;
        public uint DataSize;
        public uint SystemSize;
    }
}
