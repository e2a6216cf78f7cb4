/*
 * Builds the transient recorder dialog from a model stream and hands the view model a callback
 * that sets DialogResult, so its OK and Cancel commands can close the window.
 */
using System;
using System.IO;
using System.Windows;
using RENLEZA.Win.UI.TouchPanel.Modules.Batch.ViewModel;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Batch.UI
{
    internal partial class TransientRecorderConfigurationsView : Window
    {
        public TransientRecorderConfigurationsView(Stream transientRecorderModelStream)
        {
            if (transientRecorderModelStream == null)
            {
                throw new ArgumentNullException("transientRecorderModelStream");
            }

            var viewModel = new TransientRecorderConfigurationsViewModel(
                transientRecorderModelStream,
                dialogResult => DialogResult = dialogResult);

            InitializeComponent();

            // The named columns exist only after InitializeComponent runs, so their combo-box
            // choices are assigned here, directly from the view model.
            StorageModes.ItemsSource = viewModel.StorageModes;
            ConfigurationModes.ItemsSource = viewModel.ConfigurationModes;
            DataContext = viewModel;
        }
    }
}
