namespace RENLEZA.Framework.Plugins.UI.Presenters
{
    /// <summary>
    /// A presenter whose view asks it to refresh the shown data (on each view timer tick) and
    /// tells it when the view's refresh is switched off.
    /// </summary>
    public interface IUpdateUiOnRequestPresenter
    {
        void UpdateUi();

        void OnGuiDisabled();
    }
}
