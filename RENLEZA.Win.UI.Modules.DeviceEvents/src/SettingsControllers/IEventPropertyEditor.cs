/*
 * Describes the event property form: a write-only data source, category and qualified-name texts
 * with validity flags, a write-only OK switch, and a show method.
 */
using System;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public interface IEventPropertyEditor : IDisposable
    {
        object DataSource { set; }

        string CategoryText { get; set; }
        string QualifiedNameText { get; } 
        bool BtnOkEnabled { set; }
        bool CategoryIsValid { get; set; }
        bool QualifiedNameIsValid { set; }

        void ShowEditor();
    }
}
