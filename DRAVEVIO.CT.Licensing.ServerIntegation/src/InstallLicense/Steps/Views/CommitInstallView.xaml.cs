/*
 * Code-behind that only builds the view's XAML layout when constructed.
 */
using System.Windows.Controls;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Views
{
    /// <summary>
    /// Interaction logic for CommitInstallView.xaml
    /// </summary>
    public partial class CommitInstallView : UserControl
    {
        public CommitInstallView()
        {
            // Loads the markup, which declares no child content.
            InitializeComponent();
        }
    }
}
