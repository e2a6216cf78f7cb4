/*
 * WPF user control whose code only loads its markup: the numeric value text box and its dec/hex/bin mode.
 */
using System.Windows.Controls;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI
{
    /// <summary>
    /// Interaction logic for NumericPecToolDisplay.xaml
    /// </summary>
    public partial class NumericPecToolDisplay : UserControl
    {
        public NumericPecToolDisplay()
        {
            this.InitializeComponent();
        }
    }
}
