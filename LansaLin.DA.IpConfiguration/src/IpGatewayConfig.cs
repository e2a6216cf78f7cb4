namespace LansaLin.DA.IpConfiguration
{
    /// <summary>
    /// The default gateway: only its address is kept; shown beside the ports as a port-like row.
    /// </summary>
    public class IpGatewayConfig : IpPortConfig
    {
        public IpGatewayConfig(string ipAddr)
            : base(0, ipAddr, string.Empty, string.Empty)
        {
        }
    }
}
