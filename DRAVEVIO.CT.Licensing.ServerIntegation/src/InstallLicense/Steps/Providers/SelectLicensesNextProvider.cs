/*
 * Next-step provider that keeps one factory delegate, rejecting null at construction, and invokes
 * it on every GetNext to build a fresh step.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Providers
{
    public class SelectLicensesNextProvider : INextProvider
    {
        private readonly Func<IInstallationStep> _getCommitInstallStep;

        public SelectLicensesNextProvider(Func<IInstallationStep> getCommitInstallStep)
        {
            if (getCommitInstallStep == null) throw new ArgumentNullException("getCommitInstallStep");
            _getCommitInstallStep = getCommitInstallStep;
        }

        public IInstallationStep GetNext()
        {
            // The conductor also uses this type after the commit step, handing it the summary
            // factory.
            return _getCommitInstallStep.Invoke();
        }
    }
}
