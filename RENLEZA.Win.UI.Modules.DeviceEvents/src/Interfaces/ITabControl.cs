/*
 * Describes selecting tabs by index, reading the selected index, and showing or hiding single
 * tabs.
 */
namespace RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces
{
    public interface ITabControl
    {
        void SelectTab(int selectedTabIndex);
        int SelectedTabIndex { get; }
        void ShowTab(int tabIndex);
        void HideTab(int tabIndex);
    }
}
