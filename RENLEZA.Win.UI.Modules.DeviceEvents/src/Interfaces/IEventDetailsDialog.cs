/*
 * Describes the details dialog for one event: a tab control and a property list the caller can
 * read, plus write-only texts and id colors the caller pushes in.
 */
using System.Drawing;
using RENLEZA.Win.UI.Common.Controls;
using RENLEZA.Win.UI.Editors.TouchPanel;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces
{
    public interface IEventDetailsDialog
    {
        ITabControl TabControl { get; }
        PropertyList PropertyList { get; }
        string EventName { set; }
        string Timestamp { set; }
        string Remarks { set; }
        string RtfDescription { set; }
        string EventId { set; }
        Color EventIdBackColor { set; }
        Color EventIdForeColor { set; }
    }
}
