/*
 * Closing step that only exposes the licenses for display; both of its methods always return true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class InstallSummaryViewModel : IInstallationStep
    {
        private readonly License[] _licenses;

        public InstallSummaryViewModel(IEnumerable<License> licenses)
        {
            if (licenses == null) throw new ArgumentNullException("licenses");
            // The array holds the same License objects the commit step installed, so their
            // InstallationFailed flags show each outcome.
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
            return true;
        }
    }
}
