using System.Collections.Generic;

namespace PECConfigurator.BL.Core.Target.Services
{
    /// <summary>
    /// Provides container for floating licensing server IP addresses
    /// </summary>
    public interface IFlsIpAddressesContainer
  {
    IEnumerable<string> GetAddresses();
    void Unregister(string floatingLicenseServerAddress);
    void Register(string floatingLicenseServerAddress);
  }
}
