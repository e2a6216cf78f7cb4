/*
 * Describes the mappings list dialog for reference types T: a grid handler, a sortable list as
 * data source, the selected item, factories for new or existing mapping dialogs, and its owner
 * window.
 */
using System;
using System.Windows.Forms;

using RENLEZA.Win.UI.Common;
using RENLEZA.Framework.Plugins.ComponentModel;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.SettingsControllers
{
    public interface IEventTypeMappingsEditor<T> : IDisposable where T : class
    {
        IGridHandler<T> Grid { get; }
        
        SortableBindingList<T> DataSource { set; }
        T SelectedItem { get; }

        IEventMappingEditor GetEventMappingEditor();
        IEventMappingEditor GetEventMappingEditor(T mapping);
        void ShowDialog(IWin32Window owner);
        
        IWin32Window FormInstance { get; }
    }
}
