/*
 * Presents groups and data points in a grid whose rows come from the itemData source, with an
 * ItemListStore built over the grid filling and formatting them. Grid and data-source events are
 * turned into typed events by reading each row's Tag. A Tag is checked as a group first and then
 * as a data point; any other Tag raises nothing. The column properties show or hide grid columns
 * by key. Tag filtering and drag start share state with the mouse and filter handlers through
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using RENLEZA.Core.Classes;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.Properties;

namespace RENLEZA.Win.UI.Common.Controls
{
  public partial class ItemList : UserControl
  {
    /// <summary>
    /// Loaded once for the type and shared by every instance through ReadOnlyImage.
    /// </summary>
    private static readonly Bitmap ReadOnlyImageCached = Resources.ReadOnly;

    /// <summary>
    /// Written by itemGrid_MouseDown and read by itemGrid_MouseMove to place the drag rectangle.
    /// </summary>
    private Point lastMouseDownPoint = Point.Empty;

    int maxSelectedItems;

    ItemListStore itemStore;

    /// <summary>
    /// Null or empty means no tag filtering. Assigning it only stores the list; rows are tested in
    /// itemGrid_FilterRow when the grid filters.
    /// </summary>
    List<string> tagFilter;

    public ItemList()
    {
      InitializeComponent();

      itemStore = new ItemListStore(itemGrid);
      itemStore.FilledFolderImage = Resources.FolderSmall;
      itemStore.EmptyFolderImage = Resources.EmptyFolderSmall;
      itemStore.ParentFolderImage = Resources.ParentFolderSmall;
      // Runs after InitializeComponent because the setter indexes band 0 of the grid, which the
      // designer code creates.
      ShowIdColumn = RENLEZA.Win.UI.Common.Properties.Settings.Default.ShowIdColumnInItemList;
    }

    /// <summary>
    /// The data source the grid is bound to; each of its rows carries the group or data point in
    /// Tag.
    /// </summary>
    protected UltraDataSource ItemData
    {
      get { return itemData; }
    }    

    /// <summary>
    /// Returns the read only image for Item List
    /// </summary>
    public static Bitmap ReadOnlyImage
    {
      get { return ReadOnlyImageCached; }
    }


    #region Control Settings
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UltraGrid GridControl
    {
      get { return itemGrid; }
    }

    protected internal UltraGridBand GridBand
    {
      get { return itemGrid.DisplayLayout.Bands[0]; }
    }

    [DefaultValue(ItemDisplayMode.All)]
    [Description("Whether to render only groups, data points, or both.")]
    public ItemDisplayMode DisplayMode
    {
      get { return Items.DisplayMode; }
      set { Items.DisplayMode = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<string> TagFilter
    {
      get { return tagFilter; }
      set { tagFilter = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ItemListStore Items
    {
      get { return itemStore; }
    }

    [DefaultValue(true)]
    [Description("Whether to display the data point value column.")]
    public bool ShowValueColumn
    {
      get { return !GridBand.Columns["Value"].Hidden; }
      set { GridBand.Columns["Value"].Hidden = !value; }
    }

    public bool ShowIdColumn
    {
      get { return !GridBand.Columns["ItemId"].Hidden; }
      set { GridBand.Columns["ItemId"].Hidden = !value; }
    }

    [DefaultValue(true)]
    [Description("Whether to display the data point details or not.")]
    public bool ShowDataPointDetails
    {
      // Reads only Unit, since the setter keeps Unit, Min and Max hidden together unless a column
      // is changed through GridControl.
      get { return !GridBand.Columns["Unit"].Hidden; }
      set
      {
        GridBand.Columns["Unit"].Hidden = !value;
        GridBand.Columns["Min"].Hidden = !value;
        GridBand.Columns["Max"].Hidden = !value;
      }
    }

    [DefaultValue(true)]
    [Description("Whether to display checkboxes to select items of the grid.")]
    public bool IsCheckable
    {
      get { return !GridBand.Columns["IsSelected"].Hidden; }
      set { GridBand.Columns["IsSelected"].Hidden = !value; }
    }

    [DefaultValue(0)]
    [Description("The maximum number of selectable items (default 0).")]
    public int MaxSelectedItems
    {
      get { return maxSelectedItems; }
      set
      {
        // Zero, the default, is allowed; any negative value throws.
        if (value < 0)
        {
          throw new ArgumentOutOfRangeException();
        }
        maxSelectedItems = value;
      }
    }

    [DefaultValue(-1)]
    [Description("Max. number of fixed groups. -1 to fix always.")]
    public int FixedRowsLimit
    {
      get { return itemStore.FixedRowsLimit; }
      set { itemStore.FixedRowsLimit = value; }
    }

    public ListItemType SelectedItemType
    {
      // Follows the active row, which right-clicking also sets.
      get { return ItemGridUtil.GetItemType(itemGrid.ActiveRow); }
    }
    #endregion

    #region ControlEvent
    public event EventHandler<SelectedGroupChangedEventArgs> GroupSelected;

    public event EventHandler<SelectedGroupChangedEventArgs> GroupDoubleClicked;

    void itemGrid_Click(object sender, EventArgs e)
    {
      UltraGridRow activeRow = itemGrid.ActiveRow;
      if (activeRow == null)
      {
        return;
      }
      UltraDataRow dataRow = (UltraDataRow)activeRow.ListObject;
      if (dataRow == null)
      {
        return;
      }
      IDataPoint dp = dataRow.Tag as IDataPoint;
      if (dp != null && DataPointClicked != null)
      {
        DataPointClicked(dp.Descriptor, dp.CurrentValue);
      }
    }

    void ItemGridAfterRowActivate(object sender, EventArgs e)
    {
      // The cast has no null check, so it relies on a row being active when this event fires.
      UltraGridRow activeRow = itemGrid.ActiveRow;
      UltraDataRow dataRow = (UltraDataRow)activeRow.ListObject;
      IDataPointGroup group = dataRow.Tag as IDataPointGroup;
      if (group != null)
      {
        if (GroupSelected != null)
        {
          GroupSelected(this, new SelectedGroupChangedEventArgs() { SelectedGroup = group });
        }
      }
      else
      {
        // A Tag that is neither a group nor a data point raises no event.
        IDataPoint dp = dataRow.Tag as IDataPoint;
        if (dp != null && DataPointSelected != null)
        {
          DataPointSelected(dp.Descriptor, dp.CurrentValue);
        }
      }
    }

    void ItemGridDoubleClickRow(object sender, DoubleClickRowEventArgs e)
    {
      // Same dispatch as ItemGridAfterRowActivate, but it raises the double-click events.
      UltraGridRow activeRow = itemGrid.ActiveRow;
      UltraDataRow dataRow = (UltraDataRow)activeRow.ListObject;
      IDataPointGroup group = dataRow.Tag as IDataPointGroup;
      if (group != null)
      {
        if (GroupDoubleClicked != null)
        {
          GroupDoubleClicked(this, new SelectedGroupChangedEventArgs() { SelectedGroup = group });
        }
      }
      else
      {
        IDataPoint dp = dataRow.Tag as IDataPoint;
        if (dp != null && DataPointDoubleClicked != null)
        {
          DataPointDoubleClicked(dp.Descriptor, dp.CurrentValue);
        }
      }
    }

    public event ValueItemHandler DataPointSelected;

    public event ValueItemHandler DataPointClicked;

    public event ValueItemHandler DataPointDoubleClicked;

    public event CheckedItemHandler<IDataPointDescriptor> DataPointCheckStateChanged;
    
    public event CheckedItemHandler<IDataPointGroup> GroupCheckStateChanged;

    void itemData_CellDataUpdated(object sender, CellDataUpdatedEventArgs e)
    {
      // IsSelected is the checkbox column, typed bool with default false, so NewValue can be
      // unboxed directly.
      if (e.Column.Key == "IsSelected")
      {
        IDataPointGroup group = e.Row.Tag as IDataPointGroup;
        if (group != null && GroupCheckStateChanged != null)
        {
          GroupCheckStateChanged(group, (bool)e.NewValue);
        }
        // Not an else branch: a Tag that implements both interfaces raises both events.
        IDataPoint dp = e.Row.Tag as IDataPoint;
        if (dp != null && DataPointCheckStateChanged != null)
        {
          DataPointCheckStateChanged(dp.Descriptor, (bool)e.NewValue);
        }
      }
    }

    void itemGrid_FilterRow(object sender, FilterRowEventArgs e)
    {
      if (DesignMode)
      {
        return;
      }
      UltraDataRow dataRow = (UltraDataRow)e.Row.ListObject;
      // Data points that are not ITaggable are tested through their Descriptor.
      ITaggable t = dataRow.Tag as ITaggable;
      if (t == null)
      {
        IDataPoint dp = dataRow.Tag as IDataPoint;
        if (dp != null)
        {
          t = dp.Descriptor;
        }
      }
      if (t == null)
      {
        // Rows with nothing taggable keep whatever RowFilteredOut the grid already set.
        return;
      }
      if (tagFilter == null || tagFilter.Count == 0 )
      {
        e.RowFilteredOut = false;
        return;
      }
      // A row is shown if it has any one of the filter tags. With filter {"A","B"} and item tags
      // {"B"}, "A" fails, "B" matches, and the row is shown.
      foreach (string tag in tagFilter)
      {
        if (t.HasTag(tag))
        {
          e.RowFilteredOut = false;
          return;
        }
      }
      e.RowFilteredOut = true;
    }
    #endregion

    #region public Method
    public void MoveSelectionUp()
    {
      GridUtil.MoveUp(itemGrid);
      return;
    }

    public void MoveSelectionDown()
    {
      GridUtil.MoveDown(itemGrid);
      return;
    }

    void itemGrid_MouseDown(object sender, MouseEventArgs e)
    {
      // Kept for every button so that a later left-button move can measure from the press point.
      lastMouseDownPoint = new Point(e.X, e.Y);

      UltraGridRow row = GetRowAtLocation(e.Location);
      if (row == null)
      {
        return;
      }
      switch (e.Button)
      {
        // Selects and activates the row under the pointer, so ActiveRow and SelectedItemType
        // follow a right-click.
        case MouseButtons.Right:
          row.Selected = true;
          row.Activate();
          break;
      }
    }

    void itemGrid_MouseMove(object sender, MouseEventArgs e)
    {
      switch (e.Button)
      {
        case MouseButtons.Left:
          UltraGridRow row = GetRowAtLocation(e.Location);
          if (row == null)
          {
            return;
          }
          Point mousePoint = new Point(e.X, e.Y);
          // The rectangle is DragSize in size and centred on the press point. With DragSize 4x4
          // and a press at (100,50) it starts at (98,48) and covers x 98 to 101 and y 48 to 51.
          Rectangle rect = new Rectangle(lastMouseDownPoint, SystemInformation.DragSize);
          rect.X -= SystemInformation.DragSize.Width / 2;
          rect.Y -= SystemInformation.DragSize.Height / 2;
          if (!rect.Contains(mousePoint))
          {
            // The drag carries the active row's ListObject, the UltraDataRow, not the row under
            // the pointer; that row is only checked for null.
            itemGrid.DoDragDrop(
            itemGrid.ActiveRow.ListObject, DragDropEffects.All);
          }
          break;
      }
    }

    UltraGridRow GetRowAtLocation(Point location)
    {
      return GridUtil.GetRowAtLocation(itemGrid, location);
    }

    public VisibleGridRowsMonitor GetVisibleRowsMonitor()
    {
      // Returns a new monitor keyed on the ItemId column on every call, with EventDelay set to
      // 1000.
      return new VisibleGridRowsMonitor(itemGrid, "ItemId") { EventDelay = 1000 };
    }
    #endregion

    void ItemGridCellClick(object sender, ClickCellEventArgs e)
    {
      UltraGridRow activeRow = itemGrid.ActiveRow;
      if (activeRow == null)
      {
        return;
      }
      // Uses as casts with null checks, so rows without an UltraDataRow are ignored.
      UltraDataRow dataRow = activeRow.ListObject as UltraDataRow;
      if (dataRow == null)
      {
        return;
      }
      // Only data point rows raise DataPointClicked; clicking a group raises nothing.
      IDataPoint dp = dataRow.Tag as IDataPoint;
      if (dp != null && DataPointClicked != null)
      {
        DataPointClicked(dp.Descriptor, dp.CurrentValue);
      }
    }
  }
}
