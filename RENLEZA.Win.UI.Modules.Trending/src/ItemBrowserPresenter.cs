/*
 * Keeps a fixed-length list of trending slots (Items, one per position, null for an empty slot)
 * and shows it to a view one tab (page) at a time. Init must run before any other call: it sets
 * View, fills Items from the assigned items and creates the tabs, which can also change PageSize.
 * ListItems copies the active tab's slice into _pageItems and binds it; add, remove and swap edit
 * Items and then call ListItems again. Moving the selection past either end of a page wraps to the
 * neighbouring tab. Derived presenters change the title, editability, swapping and the
 * advanced-settings button through the virtual properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util;
using RENLEZA.Core.Util.Monitoring;

namespace RENLEZA.Win.UI.Modules.Trending
{
  /// <summary>
  /// Represents the logic behind <see cref="ItemBrowserControl"/>.
  /// </summary>
  public class ItemBrowserPresenter
  {
    /// <summary>
    /// Initial number of items per tab; with the six tabs in InitTabs this covers 72 slots before
    /// the page size has to grow.
    /// </summary>
    private const int DefaultPageSize = 12;

    public int PageSize { get; private set; }

    protected ITrendingItemBrowserView View { get; private set; }

    protected virtual bool IsEditable
    {
      get { return true; }
    }

    protected virtual bool IsSwappingEnabled
    {
      get { return false; }
    }

    protected virtual string WindowTitle
    {
      get { return string.Empty; }
    }

    protected virtual bool IsShowAdvancedSettingsButtonVisible
    {
      get { return false; }
    }

    /// <summary>
    /// Creates a new <see cref="ItemBrowserPresenter"/> instance.
    /// </summary>
    /// <param name="processedDevice">Physical device this configuration belongs to.</param>
    /// <param name="rootGroup">Physical device root group.</param>
    /// <param name="assignedItems">The already assigned trending items to this configuration</param>
    /// <param name="userGroup">The user device group which this log will belong to</param>
    /// <param name="listSize">The size of the trending item list.</param>
    protected internal ItemBrowserPresenter(IDeviceManager processedDevice, IDataPointGroup userGroup, IDataPointGroup rootGroup, int listSize, IEnumerable<MonitoredItem> assignedItems)
    {
      if (processedDevice == null)
      {
        throw new ArgumentNullException("processedDevice");
      }

      if (userGroup == null)
      {
        throw new ArgumentNullException("userGroup");
      }

      if (rootGroup == null)
      {
        throw new ArgumentNullException("rootGroup");
      }
      if (assignedItems == null)
      {
        throw new ArgumentNullException("assignedItems");
      }
      PageSize = DefaultPageSize;
      ProcessedDevice = processedDevice;
      _userGroup = userGroup;
      _rootGroup = rootGroup;
      _listSize = listSize;
      _assignedItems = assignedItems;
    }

    public void Init(ITrendingItemBrowserView view)
    {
      if (view == null)
      {
        throw new ArgumentNullException("view");
      }
      View = view;

      view.Title = WindowTitle;
      view.IsAdvancedSettingsButtonVisible = IsShowAdvancedSettingsButtonVisible;

      InitItemList(_assignedItems);
      InitTabs();
    }

    /// <summary>
    /// With at most 72 slots the page size stays at 12 and the tab count grows: 30 slots gives
    /// 30/12 = 2 with remainder 6, so 3 tabs "1-12", "13-24", "25-30". Above 72 the tab count stays
    /// at 6 and the page size grows: 100 slots gives 100/6 = 16 with remainder 4, so PageSize 17
    /// and tabs "1-17" … "86-100".
    /// </summary>
    private void InitTabs()
    {
      int pageCount = 6;
      int defaultSize = pageCount*DefaultPageSize;
      if (_listSize <= defaultSize)
      {
        pageCount = _listSize/PageSize;
        if (_listSize%PageSize != 0)
        {
          pageCount++;
        }
      }
      else
      {
        PageSize = _listSize/pageCount;
        if (_listSize%pageCount != 0)
        {
          PageSize += 1;
        }
      }

      for (int i = 0; i < pageCount; i++)
      {
        int startIndex = i*(PageSize) + 1;
        int stopIndex = (i + 1)*(PageSize);

        // The last tab may be short, so its end is the list size rather than a full page.
        if (i == pageCount - 1)
        {
          stopIndex = _listSize;
        }
        // Range text is 1-based for display, while the tab key is the zero-based tab index.
        string rangeText = string.Format("{0}-{1}", startIndex, stopIndex);
        View.AddTab(i.ToString(LocalizationUtil.GetFormatProvider()), rangeText);
      }
    }

    /// <summary>
    /// Turns the row within the active page into a slot index, e.g. tab 2, row 3, PageSize 12 gives
    /// 27; a negative row index gives a smaller or negative result.
    /// </summary>
    private int GetListIndex()
    {
      int itemIndex = View.ActiveItemIndex;
      return (PageSize*View.ActiveTabIndex) + itemIndex;
    }

    public void ListItems()
    {
      // The last page is truncated to the remaining slots, e.g. 30 slots on tab 2 gives start 24
      // and 6 items. Empty slots are included as null, so the page count counts slots and not
      // items.
      int startIndex = View.ActiveTabIndex*PageSize;
      int itemsCount = PageSize;
      if (startIndex + itemsCount > _listSize)
      {
        itemsCount = _listSize - startIndex;
      }
      _pageItems = Items.GetRange(startIndex, itemsCount);
      View.BindItems(_pageItems);
      if (_pageItems.Count > 0)
      {
        View.SelectIndex(0);
      }
    }

    /// <summary>
    /// Each chosen data point that is not already in Items goes into consecutive slots starting at
    /// the selected slot, and overwrites whatever was there. Points already present are skipped
    /// without leaving a gap.
    /// </summary>
    public void AddItemToolStripMenuItemClick()
    {
      DataPointDescriptorCollection selectedPoints = View.SelectDataPointDescriptors(ProcessedDevice.DeviceId, _rootGroup, _userGroup, _listSize);
      if (!selectedPoints.Any())
      {
        return;
      }

      // A negative selection index is clamped so filling starts at slot 0.
      int addingIndex = Math.Max(0, GetListIndex());

      int newItemsCount = 0;
      for (int index = 0; index < selectedPoints.Count; index++)
      {
        IDataPointDescriptor descriptor = selectedPoints.GetByIndex(index);
        if (Items.FirstOrDefault(it => it != null && it.DataPointId == descriptor.DataPointId) == null)
        {
          // Wraps past the end: with 30 slots, starting at slot 28, three new points land in slots
          // 28, 29 and 0.
          int itemToAddIndex = (addingIndex + newItemsCount)%_listSize;

          //removing previous item
          MonitoredItem removedItem = Items[itemToAddIndex];
          if (removedItem != null)
          {
            _enabledItems.Remove(removedItem);
          }
          //adding item
          Items[itemToAddIndex] = new MonitoredItem(descriptor.DataPointId, itemToAddIndex)
          {
            DataPointKey = descriptor.Name
          };
          newItemsCount++;
        }
      }
      ListItems();
    }

    /// <summary>
    /// Builds the visible item list, filling empty spots for unused
    /// or deleted items and assigning the given items to the
    /// configured list.
    /// </summary>
    /// <param name="preconfiguredItems">The already configured
    /// items.</param>
    private void InitItemList(IEnumerable<MonitoredItem> preconfiguredItems)
    {
      // Pre-filled with nulls so that any index from 0 to _listSize - 1 can be assigned directly.
      // Items whose Index is out of range are dropped, and when two items share an index the later
      // one wins.
      Items = new List<MonitoredItem>(_listSize);
      for (int i = 0; i < _listSize; i++) Items.Add(null);

      foreach (MonitoredItem item in preconfiguredItems)
      {
        int index = item.Index;
        if (index >= 0 && index < _listSize)
        {
          Items[index] = item;
        }
      }
    }

    /// <summary>
    /// Clears the slot named by the item's own Index, rebinds the page, reselects the same row and
    /// then moves the selection down one row. At the last row of a page that move wraps to the next
    /// tab.
    /// </summary>
    public void RemoveItemToolStripMenuItemClick()
    {
      MonitoredItem activeItem = View.ActiveItem;
      if (activeItem == null)
      {
        return;
      }
      // Holds the row position within the page, which is restored after the rebind.
      int activeTabIndex = View.ActiveItemIndex;
      Items[activeItem.Index] = null;
      _enabledItems.Remove(activeItem);
      ListItems();
      View.SelectIndex(activeTabIndex);
      MoveSelectionDown();
    }

    /// <summary>
    /// nextItemIndicator is -1 or +1. The call does nothing when no row is selected, the slot is
    /// empty or isMovingPossible rejects the boundary. Both swapped items get their Index updated
    /// so that it still equals their slot, which RemoveItemToolStripMenuItemClick relies on.
    /// </summary>
    private void SwapUpOrDown(int nextItemIndicator, Func<int, bool> isMovingPossible, Action moveSelectionAction)
    {
      int activeItemIndex = View.ActiveItemIndex;
      if (activeItemIndex < 0)
      {
        return;
      }
      int listIndex = GetListIndex();
      if (Items[listIndex] == null)
      {
        return;
      }
      if (!isMovingPossible(listIndex))
      {
        return;
      }
      MonitoredItem item1 = Items[listIndex];
      MonitoredItem item2 = Items[listIndex + nextItemIndicator];
      Items[listIndex + nextItemIndicator] = item1;
      Items[listIndex] = item2;
      if (item1 != null)
      {
        item1.Index = listIndex + nextItemIndicator;
      }
      if (item2 != null)
      {
        item2.Index = listIndex;
      }
      View.BindItems(new List<MonitoredItem>());
      ListItems();
      View.SelectIndex(activeItemIndex);
      // The selection follows the moved item, even across tabs: swapping slot 12 up with slot 11
      // while PageSize is 12 makes MoveSelectionUp switch to tab 0 and select its last row.
      moveSelectionAction();
    }

    /// <summary>
    /// At the first row, this goes to the previous tab (the first tab wraps to the last) and
    /// selects its last row when the page has one.
    /// </summary>
    public void MoveSelectionUp()
    {
      if (View.ActiveItemIndex == 0)
      {
        int index = View.ActiveTabIndex - 1;
        if (index == -1)
        {
          index = View.TabsCount - 1;
        }
        View.ActiveTabIndex = index;
        ListItems();
        if (_pageItems.Count > 0)
        {
          View.SelectIndex(_pageItems.Count - 1);
        }
      }
      else
      {
          View.MoveSelectionUp();
      }
    }

    /// <summary>
    /// At the last row, this goes to the next tab, wrapping to the first; ListItems then selects
    /// row 0 there.
    /// </summary>
    public void MoveSelectionDown()
    {
      if (View.ActiveItemIndex == _pageItems.Count - 1)
      {
        int index = (View.ActiveTabIndex + 1)%View.TabsCount;
        View.ActiveTabIndex = index;
        ListItems();
      }
      else
      {
          View.MoveSelectionDown();
      }
    }

    public void SwapUp()
    {
      SwapUpOrDown(-1, listIndex => listIndex >= 1, MoveSelectionUp);
    }

    public void SwapDown()
    {
      SwapUpOrDown(+1, listIndex => listIndex < _listSize - 1, MoveSelectionDown);
    }

    public void ShowItemInfo()
    {
      MonitoredItem activeItem = View.ActiveItem;
      if (activeItem == null)
      {
        return;
      }
      IDataPointDescriptor descriptor = ProcessedDevice.DataProvider.GetDescriptor(activeItem.DataPointId);
      View.ShowDataPointInformationDialog(descriptor);
    }

    #region UpdateButtons
    public void UpdateButtons()
    {
      // Swapping also needs IsSwappingEnabled, which is false in this class, so only a derived
      // presenter can turn it on. Info only needs a selection.
      View.IsAddButtonEnabled = IsEditable;

      bool isMonitoredItemSelected = View.ActiveItem != null;
      View.IsSwappingEnabled = isMonitoredItemSelected && IsEditable && IsSwappingEnabled;
      View.IsRemoveButtonEnabled = isMonitoredItemSelected && IsEditable;
      View.IsInfoButtonEnabled = isMonitoredItemSelected;
    }
    #endregion

    public IDataPointDescriptor GetDescriptor(int dataPointId)
    {
      return ProcessedDevice.DataProvider.GetDescriptor(dataPointId);
    }

    public virtual void SaveConfiguration()
    {
    }

    /// <summary>
    /// The advanced-settings button is hidden by default, so a derived presenter that shows it must
    /// also override this method.
    /// </summary>
    public virtual void ShowAdvancedSettings()
    {
      throw new InvalidOperationException("Operation not available");
    }

    protected readonly IDeviceManager ProcessedDevice;
    private readonly IDataPointGroup _userGroup;
    private readonly IDataPointGroup _rootGroup;

    private readonly List<MonitoredItem> _enabledItems = new List<MonitoredItem>();
    /// <summary>
    /// One entry per slot, null when empty; a stored item's Index matches its slot.
    /// </summary>
    protected List<MonitoredItem> Items;

    /// <summary>
    /// Items on the currently active page.
    /// </summary>
    private List<MonitoredItem> _pageItems;
    private readonly int _listSize;
    private readonly IEnumerable<MonitoredItem> _assignedItems;
  }
}
