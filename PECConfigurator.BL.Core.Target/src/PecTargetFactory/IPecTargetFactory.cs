/*
 * Creates target objects: an archive target from a file name, optionally as a new archive, or one
 * of two FTP target kinds from an IP address.
 */
using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace PECConfigurator.BL.Core.Target.PecTargetFactory
{
    public interface IPecTargetFactory
    {
        IZipPecTarget CreateZipPecTarget(string filename, bool newArchive = false);
        IFtpPecTarget CreateFullFtpPecTarget(string ipAddress);
        IFtpPecTarget CreateFtpOnlyPecTarget(string ipAddress);
    }
}
