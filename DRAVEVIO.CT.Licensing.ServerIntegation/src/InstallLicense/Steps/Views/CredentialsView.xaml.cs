/*
 * Keeps the password box and the CredentialsViewModel's UserPassword in step by hand, since a WPF
 * PasswordBox's Password cannot be data-bound; each DataContext change copies the model's value
 * into the box and hooks the box's change event to write edits back.
 */
using System.Windows.Controls;
using System.Windows;
using DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.ViewModels;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.InstallLicense.Steps.Views
{
    /// <summary>
    /// CredentialView interaction logic
    /// </summary>
    public partial class CredentialsView : UserControl
    {
        public CredentialsView()
        {
            InitializeComponent();
            DataContextChanged += CredentialsView_DataContextChanged;
        }

        private void CredentialsView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            object newContext = e.NewValue;

            // Null check will make sure GUI does not crash
            if (newContext == null)
            {
                return;
            }

            // The cast throws if DataContext is anything other than a CredentialsViewModel or
            // null.
            CredentialsViewModel viewModel = (CredentialsViewModel) newContext;

            passwordBox.Password = viewModel.UserPassword;
            // Removing first keeps a single subscription however often the DataContext changes.
            passwordBox.PasswordChanged -= PasswordBox_OnPasswordChanged;
            passwordBox.PasswordChanged += PasswordBox_OnPasswordChanged;
        }

        private void PasswordBox_OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            CredentialsViewModel viewModel = (CredentialsViewModel) this.DataContext;
            viewModel.UserPassword = passwordBox.Password;
        }
    }
}
