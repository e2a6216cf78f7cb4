/*
 * Declares the contract for a controller that shows the data point items of one displayed group,
 * passed through a collection of filters, and reports group and item selection changes through
 * events.
 */
using DRAVEVIO.CT.Common.WinForms.Parameters.Filter;
using RENLEZA.Core.Platform;
using System;
using System.Collections.Generic;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI.Controllers
{
    public interface IParametersListController
    {
        IEnumerable<IDataPointItem> GetDataPoints();

        event EventHandler<SelectedGroupChangedEventArgs> DisplayedGroupChanged;
        event EventHandler<SelectedGroupChangedEventArgs> DisplayedGroupChanging;
        event EventHandler<SelectedItemChangedEventArgs> SelectedItemChanged;
        IDataPointItem SelectedItem { get; }
        ICollection<IFilter<IDataPointItem>> Filters { get; }
        IDataPointGroup DisplayedGroup { get; }

        /// <summary>
        /// This is write-only: the controller accepts an action for entering a data point but
        /// exposes no getter for it.
        /// </summary>
        System.Action EnterDataPointAction { set; }

        void Refresh();
        void DisplayGroup(IDataPointGroup group);
        void ClearList();
        void Unbind();
    }
}
