/*
 * Builds each wizard step view model on demand and wires it to the services and the shared
 * context. The ticket and license steps get sinks, which are lambdas that assign into the context.
 * The commit, summary and selection steps copy whichever Tickets or Licenses the context holds at
 * the moment they are built. A step therefore sees earlier choices only if it is created after
 * those choices were stored, and only when this factory and the conductor share one context
 * instance.
 */
using System;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class InstallationStepFactory
    {
        private readonly ILicenseStore _licenseStore;
        private readonly ITicketsStore _ticketsStore;
        private readonly InstallLicenseContext _context;
        private readonly ILicenseInstallService _licenseInstallService;
        private readonly ILicenseContextHanlder _licenseContextHanlder;

        public InstallationStepFactory(InstallLicenseContext context, ILicenseStore licenseStore, ITicketsStore ticketsStore, ILicenseInstallService licenseInstallService, ILicenseContextHanlder licenseContextHanlder)
        {
            if (licenseStore == null) throw new ArgumentNullException("licenseStore");
            if (ticketsStore == null) throw new ArgumentNullException("ticketsStore");
            if (context == null) throw new ArgumentNullException("context");
            if (licenseInstallService == null) throw new ArgumentNullException("licenseInstallService");
            if (licenseContextHanlder == null) throw new ArgumentNullException("licenseContextHanlder");

            _licenseStore = licenseStore;
            _ticketsStore = ticketsStore;
            _context = context;
            _licenseInstallService = licenseInstallService;
            _licenseContextHanlder = licenseContextHanlder;
        }

        public IInstallationStep GetSelectLicensesStep()
        {
            // Takes _context.Tickets as it stands now. The callback later stores the chosen
            // licenses back into the context.
            return new Steps.ViewModels.SelectLicensesViewModel(_licenseStore, _context.Tickets, licenses => _context.Licenses = licenses);
        }

        public IInstallationStep GetCommitInstallStep()
        {
            // Licenses must already be set, because a null value makes the commit step's
            // constructor throw ArgumentNullException.
            return new Steps.ViewModels.CommitInstallViewModel(_context.Licenses, _licenseInstallService);
        }

        public IInstallationStep GetCredentialsStep()
        {
            // Passes the context's own credentials object, so edits made in the step land directly
            // in the context.
            return new Steps.ViewModels.CredentialsViewModel(_context.Credentials, new Steps.ViewModels.CredentialsValidator(_ticketsStore));
        }

        public IInstallationStep GetSelectTicketsStep()
        {
            return new Steps.ViewModels.SelectTicketsViewModel(_ticketsStore, tickets => _context.Tickets = tickets, _context.Credentials);
        }

        public IInstallationStep GetEnterTicketsStep()
        {
            return new Steps.ViewModels.EnterTicketsViewModel(tickets => _context.Tickets = tickets);
        }

        public IInstallationStep GetGetContextStep()
        {
            return new Steps.ViewModels.GetContextViewModel(_licenseContextHanlder);
        }

        public IInstallationStep GetUpdateLicenseStep()
        {
            return new Steps.ViewModels.UpdateLicenseViewModel(_licenseContextHanlder);
        }

        public IInstallationStep GetInstallSummaryStep()
        {
            return new Steps.ViewModels.InstallSummaryViewModel(_context.Licenses);
        }
    }
}
