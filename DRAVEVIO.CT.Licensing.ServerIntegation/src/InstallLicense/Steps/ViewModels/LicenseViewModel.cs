/*
 * Row wrapper that shows a license's name, ticket text and identifiers. It also carries an Install
 * flag that is not stored on the License.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class LicenseViewModel
    {
        private readonly License _license;

        /// <summary>
        /// This constructor leaves _license null, so only Install and License can be read without a
        /// null dereference.
        /// </summary>
        public LicenseViewModel()
        {
        }

        public LicenseViewModel(License license)
        {
            if (license == null) throw new ArgumentNullException("license");
            _license = license;
        }

        public bool Install { get; set; }

        public String Name { get { return License.Name; } }

        public String Ticket { get { return License.Ticket.TicketText; } }

        public String ActivationType
        {
            get { return _license.ActivationType; }
        }

        public String ItemIdentification
        {
            get { return _license.ItemIdentification; }
        }

        public License License { get { return _license; } }
    }
}
