/*
 * Passes view actions and row selection to the DeviceTrecViewModel given at construction, so the
 * view carries no logic of its own. Clearing and deleting call straight through, and each row
 * selection replaces the view model's selected recorder.
 */
using System;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.ViewModels;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters
{
    public class TrecBrowserPresenter
    {
        private readonly DeviceTrecViewModel _viewModel;

        public TrecBrowserPresenter(DeviceTrecViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            _viewModel = viewModel;
        }

        internal void ClearRecorderExecuted()
        {
            _viewModel.ClearRecorderExecute();
        }

        internal void UpdateSelectedRow(object selectedItem)
        {
            // The cast throws InvalidCastException for any item that is not a TrecRecorderInfo; a
            // null item stays null.
            _viewModel.SelectedRecorder = (TrecRecorderInfo)selectedItem;
        }

        internal void DeleteTrecsExecuted()
        {
            _viewModel.DeleteTrecsExecute();
        }
    }
}
