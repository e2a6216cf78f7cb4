namespace LansaLin.DA.PeldaTra
{
    /// <summary>Content of an ipTarget&lt;port&gt;.cfg file: address and dotted netmask.</summary>
    public class IpFile
    {
        public string IpAddr { get; private set; }
        public string Netmask { get; private set; }

        public IpFile(string ipAddr, string netmask)
        {
            IpAddr = ipAddr;
            Netmask = netmask;
        }
    }

    /// <summary>The gateway address read from ipGateway.xml.</summary>
    public class IpGatewayFile
    {
        public string IpAddr { get; private set; }

        public IpGatewayFile(string ipAddr)
        {
            IpAddr = ipAddr;
        }
    }
}
