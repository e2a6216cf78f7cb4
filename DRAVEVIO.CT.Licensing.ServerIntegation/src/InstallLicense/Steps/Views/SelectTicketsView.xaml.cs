/*
 * Hosts the ticket-selection step as a user control with no state or logic beyond its markup.
 */
using System.Windows.Controls;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Views
{
    /// <summary>
    /// Interaction logic for SelectTicketsView.xaml
    /// </summary>
    public partial class SelectTicketsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectTicketsView"/> class.
        /// </summary>
        public SelectTicketsView()
        {
            // Builds the visual tree from the XAML; named elements stay null until this call has
            // run.
            InitializeComponent();
        }
    }
}
