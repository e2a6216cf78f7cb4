namespace RENLEZA.Framework.Plugins.UI.Views
{
    /// <summary>
    /// A view refreshed by its own timer: the presenter sets the interval and switches it.
    /// </summary>
    public interface IRefreshableView
    {
        int TimerInterval { set; }

        bool IsTimerEnabled { set; }
    }
}
