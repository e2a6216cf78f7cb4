/*
 * Code-behind for a WPF user control; the constructor only loads the markup, which declares no
 * child elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace RENLEZA.Win.UI.Editors.TouchPanel.EditorDialogs.WPF.UI
{
    /// <summary>
    /// Interaction logic for BitFieldPecToolEditor.xaml
    /// </summary>
    public partial class BitFieldPecToolEditor : UserControl
    {
        public BitFieldPecToolEditor()
        {
            this.InitializeComponent();
        }
    }
}
