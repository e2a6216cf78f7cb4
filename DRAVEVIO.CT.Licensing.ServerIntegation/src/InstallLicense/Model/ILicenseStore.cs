using System.Collections.Generic;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public interface ILicenseStore
    {
        IEnumerable<License> ListLicenses(Ticket ticket);
    }
}
