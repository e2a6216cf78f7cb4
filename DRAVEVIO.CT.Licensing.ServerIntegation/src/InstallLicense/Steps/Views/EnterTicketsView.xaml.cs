/*
 * Hosts the ticket-entry step as a user control whose constructor only loads its markup.
 */
using System.Windows.Controls;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Views
{
    /// <summary>
    /// Interaction logic for EnterTicketsView.xaml
    /// </summary>
    public partial class EnterTicketsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnterTicketsView"/> class.
        /// </summary>
        public EnterTicketsView()
        {
            // Any code that touches named elements from the markup belongs after this call.
            InitializeComponent();
        }
    }
}
