/*
 * Code-behind for the batch-count panel; it only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.UI
{
    internal partial class BatchGenerator : UserControl
    {
        public BatchGenerator()
        {
            InitializeComponent();
        }
    }
}
