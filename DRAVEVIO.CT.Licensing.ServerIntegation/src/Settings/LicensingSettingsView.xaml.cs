using System;
using System.Windows;
using System.Windows.Controls;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings
{
    /// <summary>The "Licensing server" settings page (the password box is not bindable, so it is passed on here).</summary>
    public partial class LicensingSettingsView : UserControl, IDisposable
    {
        public LicensingSettingsView()
        {
            InitializeComponent();
            DataContextChanged += (sender, e) =>
            {
                var viewModel = e.NewValue as LicensingSettingsViewModel;
                if (viewModel != null) passwordBox.Password = viewModel.UserPassword ?? String.Empty;
            };
        }

        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as LicensingSettingsViewModel;
            if (viewModel != null) viewModel.UserPassword = passwordBox.Password;
        }

        public void Dispose()
        {
            DataContext = null;
        }
    }
}
