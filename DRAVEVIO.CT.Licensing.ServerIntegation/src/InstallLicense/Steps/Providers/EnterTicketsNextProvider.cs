/*
 * Next-step provider used after tickets are typed in. It keeps one factory delegate, rejecting
 * null at construction, and each GetNext call invokes that delegate.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Providers
{
    public class EnterTicketsNextProvider : INextProvider
    {
        private readonly Func<IInstallationStep> _getSelectLicensesStep;

        public EnterTicketsNextProvider(Func<IInstallationStep> getSelectLicensesStep)
        {
            if (getSelectLicensesStep == null) throw new ArgumentNullException("getSelectLicensesStep");
            _getSelectLicensesStep = getSelectLicensesStep;
        }

        public IInstallationStep GetNext()
        {
            // Each call creates a fresh step rather than reusing an earlier one.
            return _getSelectLicensesStep.Invoke();
        }
    }
}
