/*
 * Code-behind for a WPF user control whose constructor only loads its markup, and that markup
 * declares no child elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI
{
    /// <summary>
    /// Interaction logic for BitFieldPecToolRow.xaml
    /// </summary>
    public partial class BitFieldPecToolRow : UserControl
    {
        public BitFieldPecToolRow()
        {
            this.InitializeComponent();
        }
    }
}
