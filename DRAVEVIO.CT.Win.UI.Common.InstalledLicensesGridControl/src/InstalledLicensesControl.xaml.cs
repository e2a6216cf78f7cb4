/*
 * Code-behind for a user control with empty markup; its constructor only calls InitializeComponent
 * to load that markup.
 */
using System.Windows.Controls;

namespace DRAVEVIO.CT.Win.UI.Common.InstalledLicensesGridControl
{
    /// <summary>
    /// Interaction logic for InstalledLicensesControl.xaml
    /// </summary>
    public partial class InstalledLicensesControl : UserControl
    {
        public InstalledLicensesControl()
        {
            InitializeComponent();
        }
    }
}
