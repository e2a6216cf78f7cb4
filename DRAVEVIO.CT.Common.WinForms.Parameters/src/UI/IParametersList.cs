/*
 * Declares a list view that receives items through a write-only IBindingList and reports selection
 * changes and double clicks as ItemEventArgs events.
 */
using System;
using System.ComponentModel;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    public interface IParametersList : ICtView
    {
        bool UseAlternativeDisplayMode { set; }
        IParameterItem SelectedItem { get; }
        IBindingList DataSource { set; }

        event EventHandler<ItemEventArgs> SelectedItemChanged;
        event EventHandler<ItemEventArgs> ItemDoubleClicked;
    }
}
