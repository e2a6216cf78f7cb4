using RENLEZA.Core.Platform._Model.Devices.Services;

namespace PECConfigurator.BL.Core.Target.Services
{
    /// <summary>Manages the floating license server addresses of a target.</summary>
    public interface IFloatingLicenseServersService : IService, IFlsIpAddressesContainer
    {
    }
}
