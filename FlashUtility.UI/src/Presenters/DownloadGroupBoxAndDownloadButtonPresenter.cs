/*
 * Drives the application download button and the OPC-download checkbox, and hands handler
 * selection and path browsing to an inner presenter that shares the same model and view.
 */
using FlashUtility.BL.UseCases;

namespace FlashUtility.UI.Presenters
{
    internal class DownloadGroupBoxAndDownloadButtonPresenter : DownloadControlsPresenterBase
    {
        private readonly AutomaticOpcDataHandlerPresenter _automaticOpcDataHandlerPresenter;

        public IOpcDataHandler SelectedHandler
        {
            get { return _automaticOpcDataHandlerPresenter.GetHandler(); }
        }

        public DownloadGroupBoxAndDownloadButtonPresenter(FlashUtilityModel model)
            : base(model)
        {
            // Each instance of this presenter builds its own inner presenter with its own
            // AutomaticOpcDataHandler.
            _automaticOpcDataHandlerPresenter = new AutomaticOpcDataHandlerPresenter(
                model,
                new AutomaticOpcDataHandler());
        }

        protected override void UpdateEnabled()
        {
            // This returns without changes when it is called before Init or after UnbindView, for
            // example from a model event.
            if (View == null) return;
            bool enabled = CanBeEnabled;

            View.DownloadAppButtonEnabled = enabled;
            View.IsDownloadOpcEnabled = enabled;
        }

        public override void Init(IFlashUtilityView view)
        {
            base.Init(view);
            _automaticOpcDataHandlerPresenter.Init(view);
        }

        protected override void ApplyModelToViewInternal()
        {
            _automaticOpcDataHandlerPresenter.ApplyModelToView();

            // Unlike UpdateEnabled, this does not check View for null, so Init must have run
            // first.
            View.IsDownloadOpcChecked = Model.IsDownloadOpcChecked;
        }

        public void BrowseForPath()
        {
            _automaticOpcDataHandlerPresenter.BrowseForPath();
        }
    }
}
