/*
 * Base for presenters of the download controls, which are enabled only when no operation is
 * pending and the target supports OPC download.
 */
namespace FlashUtility.UI.Presenters
{
    internal abstract class DownloadControlsPresenterBase : FlashUtilityPresenterBase
    {
        protected abstract void ApplyModelToViewInternal();

        protected override bool CanBeEnabled
        {
            get { return base.CanBeEnabled && Model.IsOpcDownloadSupported; }
        }

        protected DownloadControlsPresenterBase(FlashUtilityModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Model values are pushed to the view first, and enabled states are recomputed afterwards.
        /// </summary>
        public void ApplyModelToView()
        {
            ApplyModelToViewInternal();
            UpdateEnabled();
        }
    }
}
