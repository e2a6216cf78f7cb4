using System.Collections.Generic;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public interface ILicenseInstallService
    {
        void Install(IEnumerable<License> licenses);
    }
}
