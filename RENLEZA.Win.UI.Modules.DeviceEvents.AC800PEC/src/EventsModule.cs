using RENLEZA.Win.UI.Common;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.AC800PEC
{
    /// <summary>
    /// The Events tab of the main window: the events view, reporting its last update time to the status bar.
    /// </summary>
    public class EventsModule : EventsView, IPluginTimeStamp
    {
    }
}
