/*
 * Shows a device's recorders in a grid and forwards user actions to a TrecBrowserPresenter that
 * shares the same DeviceTrecViewModel. Data binding waits until OnLoad, while enabled states come
 * from the view model.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.ViewModels;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    internal partial class TrecBrowser : CTDialog
    {
        private readonly TrecBrowserPresenter _presenter;
        private readonly DeviceTrecViewModel _viewModel;

        /// <summary>
        /// Private, so every instance goes through the public constructor, which chains here to
        /// build the controls before its fields are set.
        /// </summary>
        private TrecBrowser()
        {
            InitializeComponent();
        }

        public TrecBrowser(DeviceTrecViewModel viewModel) : this()
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }

            _viewModel = viewModel;
            _presenter = new TrecBrowserPresenter(viewModel);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Skipped in the designer, where there is no view model and the binding sources keep
            // only their design-time types.
            if (DesignMode)
            {
                return;
            }

            _viewModel.PropertyChanged += ViewModelPropertyChanged;
            viewModelBindingSource.DataSource = _viewModel;
            recordersBindingSource.DataSource = _viewModel.Recorders;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_viewModel != null) _viewModel.PropertyChanged -= ViewModelPropertyChanged;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Mono does not carry a change of the view model's properties to the buttons bound to them (OK, Delete all):
        /// they read their bindings again, on the UI thread (the recorders' files are listed on another one).
        /// </summary>
        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new Action(() => viewModelBindingSource.ResetBindings(false)));
            else viewModelBindingSource.ResetBindings(false);
        }

        private void ClearRecorderToolStripMenuItemClick(object sender, EventArgs e)
        {
            _presenter.ClearRecorderExecuted();
        }

        private void ContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            // Read each time the menu opens, so the item follows the current selection without a
            // binding.
            clearRecorder.Enabled = _viewModel.ClearRecorderEnabled;
        }

        private void RecordersAfterRowActivated(object sender, EventArgs e)
        {
            recordersItemGrid.ActiveRow.Selected = true;
            // The grid moves the binding source's position to the activated row, so Current is
            // that row's recorder item.
            _presenter.UpdateSelectedRow(recordersBindingSource.Current);
        }

        private void DeleteAllTrecsClick(object sender, EventArgs e)
        {
            var message = string.Format(Properties.Resources.ConfirmDeleteTrecs, _viewModel.DeviceName);
            if (Dialogs.ShowYesNo(this, message, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _presenter.DeleteTrecsExecuted();
            }
        }
    }
}
