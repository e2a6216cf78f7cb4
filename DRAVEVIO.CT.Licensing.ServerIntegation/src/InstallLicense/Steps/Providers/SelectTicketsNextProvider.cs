/*
 * A next-step provider that always continues to the step built by the injected factory. The
 * factory runs on every GetNext call, so whether each call gets a new step depends on that
 * factory.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Providers
{
    public class SelectTicketsNextProvider : INextProvider
    {
        private readonly Func<IInstallationStep> _getSelectLicensesStep;

        public SelectTicketsNextProvider(Func<IInstallationStep> getSelectLicensesStep)
        {
            if (getSelectLicensesStep == null) throw new ArgumentNullException("getSelectLicensesStep");
            _getSelectLicensesStep = getSelectLicensesStep;
        }

        public IInstallationStep GetNext()
        {
            return _getSelectLicensesStep.Invoke();
        }
    }
}
