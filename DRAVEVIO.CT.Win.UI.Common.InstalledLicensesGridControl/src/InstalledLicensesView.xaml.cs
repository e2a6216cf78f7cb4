using System.Windows;

namespace DRAVEVIO.CT.Win.UI.Common
{
    /// <summary>
    /// Window listing the licences installed on a controller (DataContext: an InstalledLicensesViewModel).
    /// </summary>
    public partial class InstalledLicensesView : Window
    {
        public InstalledLicensesView()
        {
            InitializeComponent();
        }
    }
}
