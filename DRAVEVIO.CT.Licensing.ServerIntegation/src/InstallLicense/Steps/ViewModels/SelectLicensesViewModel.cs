/*
 * A step that lists the licenses available across a set of tickets and hands the ones marked for
 * installation to a sink. The list is built on the first read of Licenses, calling the store once
 * per ticket, and is then cached for the life of the object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    internal class SelectLicensesViewModel : IInstallationStep
    {
        private readonly Lazy<LicenseViewModel[]> _licenses;
        private readonly Action<IEnumerable<License>> _licenseSink;

        public SelectLicensesViewModel(ILicenseStore licenseStore, IEnumerable<Ticket> tickets, Action<IEnumerable<License>> licenseSink)
        {
            if (licenseStore == null) throw new ArgumentNullException("licenseStore");
            if (tickets == null) throw new ArgumentNullException("tickets");
            if (licenseSink == null) throw new ArgumentNullException("licenseSink");
            _licenseSink = licenseSink;
            // The tickets sequence is enumerated only when the Lazy is first evaluated, not at
            // construction. A ticket with no licenses adds nothing to the list.
            _licenses = new Lazy<LicenseViewModel[]>(() => tickets.SelectMany(ticket => licenseStore.ListLicenses(ticket).Select(license => new LicenseViewModel(license))).ToArray());
        }

        public LicenseViewModel[] Licenses
        {
            get { return _licenses.Value; }
        }

        public bool IsValid()
        {
            // The step is valid only when at least one license is marked Install. An empty list is
            // therefore never valid.
            return Licenses.Any(license => license.Install);
        }

        public bool Execute()
        {
            // The Where/Select query is deferred. The sink receives a sequence whose Install
            // filter is applied whenever the sink enumerates it.
            _licenseSink.Invoke(Licenses.Where(license => license.Install).Select(vm => vm.License));
            return true;
        }
    }
}
