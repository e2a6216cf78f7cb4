/*
 * Holds one device interface's MAC, IP address, netmask and gateway as text. The properties are
 * settable, so edits made to an instance are what a later network-settings update sends.
 */
namespace PECConfigurator.PecScanner.BL
{
    public class PecNetInterface
    {
        public PecNetInterface(string macAddress, string ipAddress, string netmask, string gateway)
        {
            MacAddress = macAddress;
            IpAddress = ipAddress;
            Netmask = netmask;
            Gateway = gateway;
        }

        public string Gateway { get; set; }

        public string MacAddress { get; set; }

        public string IpAddress { get; set; }

        public string Netmask { get; set; }
    }
}
