/*
 * Describes the event overrides dialog: it creates property editors for descriptors, toggles its
 * delete and edit menu items, shows itself over a parent window and is disposable.
 */
using System;
using System.Windows.Forms;

using RENLEZA.Core.Platform.DeviceEvents;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public interface IEventOverridesEditor : IDisposable
    {
        IEventPropertyEditor CreateEventPropertyEditor(IDeviceEventDescriptorEx descriptor);
        bool DeleteToolStripMenuItemEnabled { get; set; }
        bool EditToolStripMenuItemEnabled { get; set; }

        void ShowDialog(IWin32Window parent);
    }
}
