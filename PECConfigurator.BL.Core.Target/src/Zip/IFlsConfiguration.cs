using PECConfigurator.BL.TargetConfiguration;

namespace PECConfigurator.BL.Core.Target.Zip
{
    /// <summary>The floating license server configuration of an archive.</summary>
    internal interface IFlsConfiguration : IConfiguration
    {
    }
}
