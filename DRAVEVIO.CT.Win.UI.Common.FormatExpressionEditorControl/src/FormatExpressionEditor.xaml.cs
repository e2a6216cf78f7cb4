/*
 * Code-behind for a window offering one exclusive choice among four display formats.
 */
using System.Windows;

namespace DRAVEVIO.CT.Win.UI.Common.FormatExpressionEditorControl
{
    /// <summary>
    /// Interaction logic for FormatExpressionEditor.xaml
    /// </summary>
    public partial class FormatExpressionEditor : Window
    {
        public FormatExpressionEditor()
        {
            // The named radio buttons stay null until this runs.
            InitializeComponent();
        }
    }
}
