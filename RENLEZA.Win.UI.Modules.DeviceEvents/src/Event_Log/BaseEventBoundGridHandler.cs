/*
 * Binds an Infragistics UltraGrid to a list of items of type T and provides selection, layout
 * persistence, rebinding and device-event formatting on top of it. Derived classes supply the grid
 * through the protected Grid property and handle row initialisation in OnInitializeRow. Row
 * lookups go from list indexes to grid rows through GridUtil, so _items and the grid's DataSource
 * are expected to be the same list, which BindItems sets together. RefreshInternal and RebindData
 * capture the active item, reload inside BeginUpdate/EndUpdate, and then reselect that item at its
 * new index. Once SetFilterStamp is called, row colouring switches from event status to a
 * before/after split on event time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.DeviceEvents.Interfaces;
using Infragistics.Win.UltraWinGrid;
using System.Linq;

namespace RENLEZA.Win.UI.Modules.DeviceEvents.Event_Log
{
    /// <summary>
    /// Implements IBoundGridHandler&lt;T&gt; for any reference type; the device-event helpers and
    /// RefreshInternal additionally assume the items are IDeviceEvent instances held in a
    /// DeviceEventCollection.
    /// </summary>
    public abstract class BaseEventBoundGridHandler<T> : IBoundGridHandler<T>
        where T : class
    {
        /// <summary>
        /// Stays null until SetFilterStamp is called; while it is set, DisplayAcknowledgementStatus
        /// colours rows by timestamp only.
        /// </summary>
        private DateTime? _stamp;
        /// <summary>
        /// The list last bound; GetRow, RebindData and ActiveItem use its indexes as grid list
        /// indexes.
        /// </summary>
        private IList<T> _items;

        /// <summary>
        /// Error and Critical share one image pair; Other and Reset ignore the resolved flag; any
        /// category not listed throws.
        /// </summary>
        public static Image GetDefaultCategoryImage(DeviceEventType category, bool resolved) 
        {
            switch (category)
            {
                case DeviceEventType.Information:
                    return resolved
                        ? Properties.Resources.InformationResolved
                        : Properties.Resources.Information;
                case DeviceEventType.Warning:
                    return resolved
                        ? Properties.Resources.WarningResolved
                        : Properties.Resources.Warning;
                case DeviceEventType.Error:
                case DeviceEventType.Critical:
                    return resolved
                        ? Properties.Resources.ErrorResolved
                        : Properties.Resources.Error;
                case DeviceEventType.Alarm:
                    return resolved
                               ? Properties.Resources.AlarmResolved
                               : Properties.Resources.Alarm;
                case DeviceEventType.Other:
                    return Properties.Resources.Unknown;
                case DeviceEventType.Reset:
                    return Properties.Resources.Reset;
                default:
                    throw new ArgumentOutOfRangeException("category", category, "Unknown category requested");
            }
        }

        /// <summary>
        /// Starts from the Information image and text, so an event type matched by no case keeps
        /// those instead of throwing as GetDefaultCategoryImage does.
        /// </summary>
        public void InitEventTypeColumn(IDeviceEvent deviceEvent, UltraGridCell cell)
        {
            Image img = Properties.Resources.Information;
            string typeTxt = Properties.Resources.EventType_Information;
            var resolved = IsEventResolved(deviceEvent);

            switch (deviceEvent.EventDescriptor.EventType)
            {
                case DeviceEventType.Information:
                    if (resolved)
                        img = Properties.Resources.InformationResolved;
                    break;
                case DeviceEventType.Warning:
                    img = resolved
                        ? Properties.Resources.WarningResolved
                        : Properties.Resources.Warning;
                    typeTxt = Properties.Resources.EventType_Warning;
                    break;
                case DeviceEventType.Error:
                case DeviceEventType.Critical:
                    img = resolved
                        ? Properties.Resources.ErrorResolved
                        : Properties.Resources.Error;
                    typeTxt = Properties.Resources.EventType_Error;
                    break;
                case DeviceEventType.Alarm:
                    img = resolved
                              ? Properties.Resources.AlarmResolved
                              : Properties.Resources.Alarm;
                    typeTxt = Properties.Resources.EventType_Alarm;
                    break;
                case DeviceEventType.Other:
                    img = Properties.Resources.Unknown;
                    // Other has no type text of its own, so its cell is empty unless the
                    // descriptor supplies EventTypeText.
                    typeTxt = String.Empty;
                    break;
                case DeviceEventType.Reset:
                    img = Properties.Resources.Reset;
                    typeTxt = Properties.Resources.EventType_Reset;
                    break; 
            }
            // A non-null EventTypeText from the descriptor takes precedence over the text chosen
            // above; the image is always the one chosen here.
            cell.Value = deviceEvent.EventDescriptor.EventTypeText ?? typeTxt;
            cell.Appearance.Image = img;
        }

        /// <summary>
        /// The cell is optional; when it is null only the row background changes. With a filter
        /// stamp of 10:00, an event at 10:00 gets AfterTripColor and one at 09:59 gets
        /// BeforeTripColor, and the cell is left untouched.
        /// </summary>
        public virtual void DisplayAcknowledgementStatus(IDeviceEvent deviceEvent, UltraGridRow row, UltraGridCell cell)
        {
            if (_stamp != null)
            {
                row.Appearance.BackColor = deviceEvent.Timestamp >= _stamp.Value ? Properties.Settings.Default.AfterTripColor : Properties.Settings.Default.BeforeTripColor;
                return;
            }
            
            switch (deviceEvent.Status)
            {
                case DeviceEventStatus.Resolving:
                    if (cell != null)
                        cell.Value = Properties.Resources.Unresolved;
                    row.Appearance.BackColor = Properties.Settings.Default.ResolvePendingBackgroundColor;
                    return;
                case DeviceEventStatus.Resolved:
                    if (cell != null)
                        cell.Value = Properties.Resources.Resolved;
                    row.Appearance.ResetBackColor();
                    return;
                // Active and Inactive differ only in the background used when acknowledgement is
                // required; otherwise the cell is cleared and the default background restored.
                case DeviceEventStatus.Active:
                    if (deviceEvent.Acknowledgement == Acknowledgement.Required)
                    {
                        if (cell != null)
                            cell.Value = Properties.Resources.Unresolved;
                        row.Appearance.BackColor = Properties.Settings.Default.ResolveRequiredBackgroundColor;
                        return;
                    }
                    if (cell != null)
                        cell.Value = null;
                    row.Appearance.ResetBackColor();
                    return;
                case DeviceEventStatus.Inactive:
                    if (deviceEvent.Acknowledgement == Acknowledgement.Required)
                    {
                        if (cell != null)
                            cell.Value = Properties.Resources.Unresolved;
                        row.Appearance.BackColor = Properties.Settings.Default.InactiveEventResolveRequiredBackgroundColor;
                        return;
                    }
                    if (cell != null)
                        cell.Value = null;
                    row.Appearance.ResetBackColor();
                    return;
                default:
                    if (cell != null)
                        cell.Value = null;
                    row.Appearance.ResetBackColor();
                    break;
            }
        }
        
        protected abstract void OnInitializeRow(object sender, InitializeRowEventArgs e);


        /// <summary>
        /// Takes effect for rows formatted after this call; rows already drawn keep their colours
        /// until DisplayAcknowledgementStatus runs for them again.
        /// </summary>
        public void SetFilterStamp(DateTime stamp)
        {
            _stamp = stamp;
        }

        protected bool IsEventResolved(IDeviceEvent deviceEvent)
        {
            return deviceEvent.Status == DeviceEventStatus.Resolved;
        }

        public void MoveSelectionUp()
        {
            GridUtil.MoveUp(Grid);
        }

        public void MoveSelectionDown()
        {
            GridUtil.MoveDown(Grid);
        }
        
        /// <summary>
        /// Throws when no bound row has that list index; Activate makes the row the grid's
        /// ActiveRow, which ActiveItem and ActiveItemIndex read.
        /// </summary>
        public void SelectIndex(int index)
        {
            var row = GridUtil.FindBoundRowByListIndex(Grid, index);

            if (row == null)
                throw new ArgumentOutOfRangeException("index");

            row.Selected = true;
            row.Activate();
        }

        /// <summary>
        /// Finds the row by the bound object and throws ArgumentException when the item is not in
        /// the grid.
        /// </summary>
        public void Select(T item)
        {
            var row = GridUtil.FindBoundRow(Grid, item);

            if (row == null)
                throw new ArgumentException();

            row.Selected = true;
            row.Activated = true;
        }
        
        protected UltraGrid Grid { get; set; }


        public void RefreshRow(int listIndex)
        {
            var row = GridUtil.FindBoundRowByListIndex(Grid, listIndex);
        }

        /// <summary>
        /// REQUIRES invoke
        /// </summary>
        /// <param name="boundEvents"></param>
        /// <exception cref="InvalidOperationException"></exception>
        public void RefreshInternal(KeyedCollection<string, T> boundEvents)
        {
            if (Grid.InvokeRequired)
                throw new InvalidOperationException("Invoke required");

            try
            {
                // Items must be a DeviceEventCollection, otherwise this cast throws before the
                // grid update begins.
                var deviceEvents = (DeviceEventCollection)Items;


                Grid.BeginUpdate();

                // Read before Clear, because emptying the list removes the row that ActiveItem
                // reads from.
                var selectedEvent = ActiveItem as IDeviceEvent;

                // The list is emptied and refilled in place so the grid keeps the same data source
                // object, and ReloadData then makes the rows read it again.
                deviceEvents.Clear();

                deviceEvents.AddRange(boundEvents as DeviceEventCollection);

                Grid.Rows.Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.ReloadData);

                // The previous selection is found again by IndexOf in the refilled list; if it is
                // no longer present, nothing is selected.
                var selectedIndex = selectedEvent == null ? -1 : deviceEvents.IndexOf(selectedEvent);
                if (selectedIndex != -1)
                    SelectIndex(selectedIndex);
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        /// <summary>
        /// Queues the delegate on the grid's UI thread, which is how callers on other threads can
        /// reach RefreshInternal without its InvalidOperationException.
        /// </summary>
        public void BeginInvoke(MethodInvoker methodInvoker)
        {
            Grid.BeginInvoke(methodInvoker);
        }

        /// <summary>
        /// Writes the grid's display layout to the given file; LoadLayoutInfo reads one back from
        /// the same kind of file.
        /// </summary>
        public void SaveLayoutInfo(string layoutFile)
        {
            Grid.DisplayLayout.Save(layoutFile);
        }

        public void LoadLayoutInfo(string layoutFile)
        {
            Grid.DisplayLayout.Load(layoutFile);
        }

        /// <summary>
        /// Returns null when nothing is bound or the item is not in _items; otherwise the item's
        /// list index is mapped to its grid row.
        /// </summary>
        public UltraGridRow GetRow(T boundItem)
        {
            var index = _items == null ? -1 : _items.IndexOf(boundItem);
            if (index == -1)
                return null;

            return GridUtil.FindBoundRowByListIndex(Grid, index);
        }

        public void BindItems(IList<T> dataSource)
        {
            Grid.DataSource = dataSource;
            _items = dataSource;
        }

        /// <summary>
        /// Binds inside BeginUpdate/EndUpdate, and the flag is passed to EndUpdate to decide
        /// whether the grid is invalidated afterwards.
        /// </summary>
        public void BindItems(IList<T> dataSource, bool invalidate)
        {
            try
            {
                Grid.BeginUpdate();
                Grid.DataSource = dataSource;
                _items = dataSource;
            }
            finally
            {
                Grid.EndUpdate(invalidate);
            }
        }

        /// <summary>
        /// Does nothing when no list is bound. The active item is captured before DataBind so that,
        /// when requested, it can be selected again at its index after the rebind.
        /// </summary>
        public void RebindData(bool reselectActiveItem)
        {
            if (_items == null)
                return;

            try
            {
                var activeItem = ActiveItem;
                
                Grid.BeginUpdate();
                Grid.DataBind();

                if (reselectActiveItem && activeItem != null)
                {
                    var index = _items.IndexOf(activeItem);
                    if(index > -1)
                        SelectIndex(index);
                }
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        /// <summary>
        /// The setter replaces only the tracked list; the grid's DataSource is changed only by the
        /// BindItems overloads.
        /// </summary>
        public IList<T> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public bool InvokeRequired
        {
            get
            {
                return Grid.InvokeRequired;
            }
        }
        
        /// <summary>
        /// Null when no list is bound, the list is empty or the grid has no active row; otherwise
        /// the active row's ListObject cast to T.
        /// </summary>
        public T ActiveItem
        {
            get
            {
                if (_items == null || _items.Count == 0)
                    return null;

                var row = Grid.ActiveRow;
                return row != null ? (T)row.ListObject : null;
                            
            }
        }

        /// <summary>
        /// Read straight from the grid, -1 when there is no active row.
        /// </summary>
        public int ActiveItemIndex
        {
            get
            {
                var row = Grid.ActiveRow;
                return row != null ? row.ListIndex : -1;
            }
        }
        
        /// <summary>
        /// Returns the list index of each selected row, in the order of the grid's selected-rows
        /// collection.
        /// </summary>
        public IList<int> SelectedIndices
        {
            get
            {
                var rows = Grid.Selected.Rows;
                var result = new List<int>(rows.Count);
                foreach (UltraGridRow row in rows)
                {
                    result.Add(row.ListIndex);
                }
                return result;
            }
        }

        #region Item selection + Events

        public event ItemHandler<T> ItemSelected;


        public event ItemHandler<T> ItemDoubleClicked;
        
        
        /// <summary>
        /// Raises ItemSelected with ActiveItem and ActiveItemIndex read from the grid at the moment
        /// of the call.
        /// </summary>
        protected void OnItemSelected(T activeItem, int activeItemIndex)
        {
            if (ItemSelected != null)
                ItemSelected(ActiveItem, ActiveItemIndex);
        }

        /// <summary>
        /// Passes the given object and list index through unchanged, and only when
        /// ItemDoubleClicked has a subscriber.
        /// </summary>
        protected void OnItemDoubleClicked(T rowObject, int listIndex)
        {
            if (ItemDoubleClicked != null)
                ItemDoubleClicked(rowObject, listIndex);
        }
        #endregion
    }
}
