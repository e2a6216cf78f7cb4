/*
 * Hosts the license-selection step as a markup-only user control with no logic in code.
 */
using System.Windows.Controls;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Views
{
    /// <summary>
    /// Interaction logic for SelectLicensesView.xaml
    /// </summary>
    public partial class SelectLicensesView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectLicensesView"/> class.
        /// </summary>
        public SelectLicensesView()
        {
            // Generated from the XAML at build time; it parses the layout and attaches it to this
            // control.
            InitializeComponent();
        }
    }
}
