/*
 * Defines what a data-bound grid over items of type T offers its callers: the active item and
 * bound list, moving or setting the selection, an ItemSelected event carrying the item and its
 * list index, rebinding, row refresh, a filter timestamp, and a layout saved to or loaded from a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces
{
    public interface IBoundGridHandler<T>
    {
        T ActiveItem { get; }
        IList<T> Items { get; }

        void MoveSelectionUp();
        void MoveSelectionDown();
        void BindItems(IList<T> dataSource);

        event ItemHandler<T> ItemSelected;

        void RebindData(bool reselectActiveItem);
        void Select(T deviceEvent);
        void SelectIndex(int index);
        void RefreshRow(int index);
        void RefreshInternal(KeyedCollection<string, T> boundEvents);
        void SetFilterStamp(DateTime stamp);

        bool InvokeRequired { get; }

        void BeginInvoke(MethodInvoker methodInvoker);

        void SaveLayoutInfo(string layoutFile);
        void LoadLayoutInfo(string layoutFile);
    }
}
