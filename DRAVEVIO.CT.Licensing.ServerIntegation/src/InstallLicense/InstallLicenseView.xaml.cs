/*
 * Code-behind for a WPF window whose markup declares only an empty Grid.
 */
using System.Windows;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense
{
    /// <summary>
    /// Interaction logic for InstallLicenseView.xaml
    /// </summary>
    public partial class InstallLicenseView : Window
    {
        public InstallLicenseView()
        {
            // Loads the window's compiled XAML markup, which builds its Grid and applies the
            // markup's settings.
            InitializeComponent();
        }
    }
}
