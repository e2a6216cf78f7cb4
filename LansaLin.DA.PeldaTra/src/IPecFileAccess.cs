/*
 * Declares reading and writing of per-port IP and MAC files and the IP gateway file, each call
 * going through the IPecTargetAccess passed in.
 */
using LansaLin.DA.IpConfiguration;

namespace LansaLin.DA.PeldaTra
{
    public interface IPecFileAccess
    {
        IpFile ReadIpFile(IPecTargetAccess pecTargetAccess, int port);
        string ReadMacFile(IPecTargetAccess pecTargetAccess, int port);
        IpGatewayFile ReadIpGatewayFile(IPecTargetAccess pecTargetAccess);
        void WriteIpFile(IPecTargetAccess pecTargetAccess, int port, IpPortConfig ipPortConfig);
        void WriteIpGatewayFile(IPecTargetAccess pecTargetAccess, IpGatewayConfig ipGatewayConfig);
    }
}
