/*
 * One IP port's settings: port, address and netmask can be set, while the MAC address is
 * read-only.
 */
namespace LansaLin.DA.IpConfiguration
{
    public interface IIpPortConfig
    {
        #region Properties

        int Port { get; set; }
        string IpAddr { get; set; }
        string Netmask { get; set; }
        string MacAddr { get; }

        #endregion
    }
}
