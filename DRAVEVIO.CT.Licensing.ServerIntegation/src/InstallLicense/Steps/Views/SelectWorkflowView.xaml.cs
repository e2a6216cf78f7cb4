/*
 * Hosts the workflow-selection step as a user control that holds no state and defines no behaviour
 * in code.
 */
using System.Windows.Controls;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Views
{
    /// <summary>
    /// Interaction logic for SelectWorkflowView.xaml
    /// </summary>
    public partial class SelectWorkflowView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectWorkflowView"/> class.
        /// </summary>
        public SelectWorkflowView()
        {
            // Loads the markup; without this call the control would show nothing.
            InitializeComponent();
        }
    }
}
