/*
 * Code-behind for a WPF user control; the constructor only loads the markup (the numeric display and
 * one row per bit).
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
