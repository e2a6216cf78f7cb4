/*
 * Exposes the license records passed in as a bindable observable collection, created once in the
 * constructor and never replaced.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LansaLin.DA.PecSoap;

namespace DRAVEVIO.CT.Win.UI.Common.InstalledLicensesGridControl
{
    public class InstalledLicensesViewModel
    {
        private readonly ObservableCollection<LicenseInfo> _licenseInfo;

        public ObservableCollection<LicenseInfo> LicenseInfo
        {
            get { return _licenseInfo; }
        }

        public InstalledLicensesViewModel(IEnumerable<LicenseInfo> licenseInfo)
        {
            if (licenseInfo == null)
            {
                throw new ArgumentNullException("licenseInfo");
            }
            // Enumerates the input once and copies its items, so later changes to the caller's
            // source are not tracked.
            _licenseInfo = new ObservableCollection<LicenseInfo>(licenseInfo);
        }
    }
}
