/*
 * Describes the single-mapping dialog: editable texts and validity flags for the id, type and
 * name, a write-only OK switch, the resulting id and type, and a show method that returns a
 * DialogResult.
 */
using System.Windows.Forms;
using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public interface IEventMappingEditor
    {
        string EventTypeIdText { get; set; }
        string EventTypeText { get; set; }
        string EventText { get; set; }
        bool EventTypeIdIsValid { get; set; }
        bool BtnOkEnabled { set; }
        bool EventTypeIsValid { get; set; }

        int EventTypeId { get; }
        DeviceEventType EventType { get; }
        Form FormInstance { get; }

        DialogResult ShowEditor(IWin32Window parentForm);
    }
}
