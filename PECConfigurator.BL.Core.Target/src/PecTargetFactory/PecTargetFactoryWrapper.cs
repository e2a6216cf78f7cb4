using PECConfigurator.BL.Core.Target.PecTargetReally;

namespace PECConfigurator.BL.Core.Target.PecTargetFactory
{
    /// <summary>The static PecTargetFactory as an IPecTargetFactory.</summary>
    internal class PecTargetFactoryWrapper : IPecTargetFactory
    {
        public IZipPecTarget CreateZipPecTarget(string filename, bool newArchive = false)
        {
            return PecTargetFactory.CreateZipPecTarget(filename, newArchive);
        }

        public IFtpPecTarget CreateFullFtpPecTarget(string ipAddress)
        {
            return PecTargetFactory.CreateFullFtpPecTarget(ipAddress);
        }

        public IFtpPecTarget CreateFtpOnlyPecTarget(string ipAddress)
        {
            return PecTargetFactory.CreateFtpOnlyPecTarget(ipAddress);
        }
    }
}
