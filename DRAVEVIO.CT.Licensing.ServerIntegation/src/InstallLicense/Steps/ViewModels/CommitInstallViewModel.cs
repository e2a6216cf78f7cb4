/*
 * Final confirmation step that holds a snapshot of the chosen licenses and hands them to the
 * install service on Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    internal class CommitInstallViewModel : IInstallationStep
    {
        private readonly ILicenseInstallService _licenseInstallService;
        private readonly License[] _licenses;

        public CommitInstallViewModel(IEnumerable<License> licenses, ILicenseInstallService licenseInstallService)
        {
            if (licenses == null) throw new ArgumentNullException("licenses");
            if (licenseInstallService == null) throw new ArgumentNullException("licenseInstallService");

            _licenseInstallService = licenseInstallService;
            // Copied to an array, so later changes to the context's sequence do not alter what
            // gets installed.
            _licenses = licenses.ToArray();
        }

        public License[] Licenses
        {
            get { return _licenses; }
        }

        public bool IsValid()
        {
            return true;
        }

        public bool Execute()
        {
            try
            {
                _licenseInstallService.Install(_licenses);
            }
            catch
            {
                // Any exception, such as licenses of one ticket with differing FirmCodes, turns
                // into false. Gateway error codes do not throw and still yield true; they are
                // recorded on each license's InstallationFailed.
                return false;
            }
            return true;
        }
    }
}
