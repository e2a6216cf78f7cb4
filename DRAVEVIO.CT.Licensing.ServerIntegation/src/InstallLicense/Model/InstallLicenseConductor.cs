/*
 * Decides the order of the installation wizard's steps. A map from each step's runtime type to a
 * next-step provider picks the successor, and each provider calls a factory method that builds a
 * fresh step from the shared context. Steps whose type is absent from the map end the flow, so
 * callers check HasNext before GetNext. The factories read the context when they are invoked, so a
 * step's Execute must have stored its data before its successor is requested.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Providers;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model
{
    public class InstallLicenseConductor : IInstallLicenseConductor
    {
        private readonly InstallLicenseContext _context;
        private readonly Dictionary<Type, INextProvider> _dictionary;

        public InstallLicenseConductor(InstallLicenseContext context, InstallationStepFactory installationStepFactory)
        {
            if (context == null) throw new ArgumentNullException("context");
            if (installationStepFactory == null) throw new ArgumentNullException("installationStepFactory");

            _context = context;

            // Keys are exact runtime types, so a subclass of a listed view model is not found. The
            // commit step reuses the licenses provider type, which just invokes whatever delegate
            // it holds; here that delegate is the summary factory.
            _dictionary = new Dictionary<Type, INextProvider>
                              {
                                  { typeof (SelectWorkflowViewModel), new SelectWorkflowNextProvider(_context, installationStepFactory.GetEnterTicketsStep, installationStepFactory.GetCredentialsStep, installationStepFactory.GetGetContextStep, installationStepFactory.GetUpdateLicenseStep) },
                                  { typeof (EnterTicketsViewModel), new EnterTicketsNextProvider(installationStepFactory.GetSelectLicensesStep) },
                                  { typeof (CredentialsViewModel), new CredentialsNextProvider(installationStepFactory.GetSelectTicketsStep) },
                                  { typeof (SelectTicketsViewModel), new SelectTicketsNextProvider(installationStepFactory.GetSelectLicensesStep) },
                                  { typeof (SelectLicensesViewModel), new SelectLicensesNextProvider(installationStepFactory.GetCommitInstallStep) },
                                  { typeof (CommitInstallViewModel), new SelectLicensesNextProvider(installationStepFactory.GetInstallSummaryStep) }
                              };
        }

        public bool HasNext(IInstallationStep step)
        {
            if (step == null) throw new ArgumentNullException("step");
            // Returns false for the context export, license update and summary steps, which are
            // not keys.
            return _dictionary.ContainsKey(step.GetType());
        }

        public IInstallationStep GetNext(IInstallationStep step)
        {
            if (step == null) throw new ArgumentNullException("step");
            // Throws KeyNotFoundException for an unmapped step type.
            var provider = _dictionary[step.GetType()];
            return provider.GetNext();
        }

        public IInstallationStep GetFirst()
        {
            return new SelectWorkflowViewModel(_context);
        }
    }
}
