/*
 * Picks the step that follows workflow selection. It reads WorkflowType from the shared
 * InstallLicenseContext at the moment GetNext is called. SelectWorkflowViewModel.Execute writes
 * that value, so GetNext must run after that step has executed. Otherwise it acts on whatever the
 * context held before. Each of the four handled workflow types maps to exactly one step factory.
 */
using System;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Providers
{
    public class SelectWorkflowNextProvider : INextProvider
    {
        private readonly InstallLicenseContext _context;

        private readonly Func<IInstallationStep> _getCredentialsStep;

        private readonly Func<IInstallationStep> _getEnterTicketsStep;
        private readonly Func<IInstallationStep> _getGetContextStep;
        private readonly Func<IInstallationStep> _getUpdateLicenseStep;

        public SelectWorkflowNextProvider(InstallLicenseContext context,
            Func<IInstallationStep> getEnterTicketsStep,
            Func<IInstallationStep> getCredentialsStep,
            Func<IInstallationStep> getGetContextStep,
            Func<IInstallationStep> getUpdateLicenseStep)
        {
            // All five arguments are required. A null in any of them fails at construction rather
            // than later in GetNext.
            if (context == null) throw new ArgumentNullException("context");
            if (getEnterTicketsStep == null) throw new ArgumentNullException("getEnterTicketsStep");
            if (getCredentialsStep == null) throw new ArgumentNullException("getCredentialsStep");
            if (getGetContextStep == null) throw new ArgumentNullException("getGetContextStep");
            if (getUpdateLicenseStep == null) throw new ArgumentNullException("getUpdateLicenseStep");
            _context = context;
            _getEnterTicketsStep = getEnterTicketsStep;
            _getCredentialsStep = getCredentialsStep;
            _getGetContextStep = getGetContextStep;
            _getUpdateLicenseStep = getUpdateLicenseStep;
        }

        public IInstallationStep GetNext()
        {
            // Only the factory for the chosen workflow is invoked, so the other steps are never
            // built.
            switch (_context.WorkflowType)
            {
                case WorkflowType.GetContext:
                    return _getGetContextStep.Invoke();
                case WorkflowType.UpdateLicense:
                    return _getUpdateLicenseStep.Invoke();
                case WorkflowType.OnLineCredentials:
                    return _getCredentialsStep.Invoke();
                case WorkflowType.OnLineTickets:
                    return _getEnterTicketsStep.Invoke();
                // Any WorkflowType value outside the four handled cases throws, so a new enum
                // member needs its own case here.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
