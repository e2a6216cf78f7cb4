/*
 * A step where the user picks a workflow. The choice is held locally with change notification and
 * is copied into the shared context only when Execute runs. SelectWorkflowNextProvider then reads
 * it from there.
 */
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Model;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels
{
    public class SelectWorkflowViewModel : ViewModelBase, IInstallationStep
    {
        private readonly InstallLicenseContext _context;
        private WorkflowType _workflowType;

        public WorkflowType WorkflowType
        {
            get { return _workflowType; }
            set { SetProperty(ref _workflowType, value); }
        }

        public SelectWorkflowViewModel(InstallLicenseContext context)
        {
            _context = context;
        }

        public bool IsValid()
        {
            // Always valid: any value is accepted, including the enum default.
            return true;
        }

        public bool Execute()
        {
            _context.WorkflowType = _workflowType;
            return true;
        }
    }
}
