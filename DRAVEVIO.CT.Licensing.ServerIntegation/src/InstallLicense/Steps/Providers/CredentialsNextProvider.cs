/*
 * Next-step provider used after the credentials step. It keeps one factory delegate, rejecting
 * null at construction, and each GetNext call invokes that delegate.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Providers
{
    public class CredentialsNextProvider : INextProvider
    {
        private readonly Func<IInstallationStep> _getSelectTicketsStep;

        public CredentialsNextProvider(Func<IInstallationStep> getSelectTicketsStep)
        {
            if (getSelectTicketsStep == null) throw new ArgumentNullException("getSelectTicketsStep");
            _getSelectTicketsStep = getSelectTicketsStep;
        }

        public IInstallationStep GetNext()
        {
            // Each call creates a fresh step rather than reusing an earlier one.
            return _getSelectTicketsStep.Invoke();
        }
    }
}
