/*
 * Code-behind for a WPF window; the constructor only loads its markup, which declares no content
 * of its own.
 */
using System.Windows;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI
{
    /// <summary>
    /// Interaction logic for BitRowDescriptionPecToolDialog.xaml
    /// </summary>
    public partial class BitRowDescriptionPecToolDialog : Window
    {
        public BitRowDescriptionPecToolDialog()
        {
            this.InitializeComponent();
        }
    }
}
