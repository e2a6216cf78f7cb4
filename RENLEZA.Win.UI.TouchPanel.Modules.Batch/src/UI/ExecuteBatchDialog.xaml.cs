/*
 * Window that runs a batch through an ExecuteBatchViewModel. The view model receives a callback
 * that sets DialogResult, and the window disposes that view model once it has closed.
 */
using System.Windows;
using RENLEZA.Framework.Plugins.Devices;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.Model;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.UI
{
    /// <summary>
    /// Interaction logic for ExecuteBatchDialog.xaml
    /// </summary>
    public partial class ExecuteBatchDialog : Window
    {
        public ExecuteBatchDialog(Model.Batch batch, IDeviceRegistry registry)
        {
            InitializeComponent();
            DataContext = new ExecuteBatchViewModel(batch, result => DialogResult = result, registry);
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            var viewModel = DataContext as ExecuteBatchViewModel;
            viewModel.Dispose();
        }
    }
}
