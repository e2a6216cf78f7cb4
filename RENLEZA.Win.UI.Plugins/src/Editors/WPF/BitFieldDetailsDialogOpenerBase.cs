/*
 * Opens a modal window built by the subclass, binds it to a description view model, and returns
 * the window's dialog result, which the view model's OK callback sets.
 */
using System.Windows;

namespace RENLEZA.Win.UI.Plugins.Editors.WPF
{
    public abstract class BitFieldDetailsDialogOpenerBase : Interfaces.IBitFieldDetailsDialogOpener
    {
        public bool? ShowDialog(string descritpion, string fileLink)
        {
            var dialog = CreateDialog();
            var viewModel = new BitRowDescriptionDialogViewModel(descritpion, fileLink, result => dialog.DialogResult = result);
            dialog.DataContext = viewModel;
            return dialog.ShowDialog();
        }

        protected abstract Window CreateDialog();
    }
}
