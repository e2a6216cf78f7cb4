using PECConfigurator.BL.Core.Target.Services;

namespace PECConfigurator.BL.Core.Target.PecTargetReally
{
    // Service which is available and supported immediately, since the availability and capabilities of the parent 
    // PecTarget will not be harmed when it gets disposed. (These services will always stay in available an supported state.)
    internal class ImmortalService : PecServiceBase<IFtpPecTargetInternal>
    {
        public override void Init(IFtpPecTargetInternal pecTarget)
        {
            base.Init(pecTarget);

            // This service is always supported - initialized be the PEC target after all.
            IsSupported = true;
            IsAvailable = true;
        }
    }
}
