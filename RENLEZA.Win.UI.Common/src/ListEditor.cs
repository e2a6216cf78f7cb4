/*
 * Wraps a grid bound through a BindingSource to a caller-supplied IList, and keeps a copy of the
 * same items in a BoundGridHandler that answers and performs selection (active item, index,
 * selected indices). Assigning Items clears the registered column handlers and unbound columns,
 * then rebinds. AddUnboundColumn hides the bound columns and registers a handler that
 * InitializeRow calls for every row to compute that column's cell value. Grid events are turned
 * into this control's own events: row activation raises ItemSelected, double-click raises
 * ItemDoubleClicked, and layout initialization is passed on only while no unbound column is
 * registered. RefreshData rebuilds the handler's copy after the underlying list changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Common
{
    public class ListEditor : UserControl
    {
        /// <summary>
        /// The return value becomes the cell's value; the handler receives the column key, the
        /// row's list object, its list index and the cell itself.
        /// </summary>
        public delegate object UnboundCellHandler(string columnKey, object boundItem, int listIndex, UltraGridCell cell);

        public event EventHandler ItemSelected;
        public event EventHandler ItemDoubleClicked;
        public event EventHandler InitializeLayout;

        #region Private Members

        /// <summary>
        /// One handler per unbound column, keyed by column key; Dictionary.Add throws
        /// ArgumentException on a duplicate key. Only the Items setter clears it, Items2 does not.
        /// </summary>
        readonly Dictionary<string, UnboundCellHandler> _customColumHandlers = new Dictionary<string, UnboundCellHandler>();
        /// <summary>
        /// Holds its own copy of the items, so the grid and the handler can disagree until the copy
        /// is rebuilt.
        /// </summary>
        private readonly BoundGridHandler<object> _itemHandler;
        private IList _items;
        /// <summary>
        /// Kept so header visibility can be applied again each time a new list is bound.
        /// </summary>
        private bool _showColumnHeaders = true;

        private IContainer components;
        private UltraGrid itemGrid;
        private BindingSource bindingSource1;

        #endregion

        #region Properties

        [Browsable(false)]
        public UltraGrid GridControl { get { return itemGrid; } }

        /// <summary>
        /// Shows / hides column header(s).
        /// </summary>
        [DefaultValue(true)]
        [Description("Shows / hides column header(s).")]
        public bool ShowColumnHeaders
        {
            get { return _showColumnHeaders; }
            set
            {
                _showColumnHeaders = value;
                // Only band 0 is touched, which is the only band the SingleBand view style shows.
                itemGrid.DisplayLayout.Bands[0].ColHeadersVisible = value;
            }
        }

        /// <summary>
        /// Sets the Item DataSource from outside.
        /// 
        /// Items sets the DataSource property to your IList. It also automatically 
        /// adds all list properties as columns to the display. Previously added
        /// unbound columns are removed.
        /// Valid items inside the IList are those inheriting IBindingList and IObject.
        /// If your IList inherits BindingListAfterDelEventArgs, changes will reflect
        /// to UI and back. If IList inherits from IObject, data retrieved from grid back
        /// will have Dirty set, so upon calling Save() you have to do a save per item that
        /// has been changed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IList Items
        {
            get { return _items; }
            set
            {
                // Handlers and unbound columns are cleared together so that InitializeRow never
                // looks for cells in columns that were removed.
                _customColumHandlers.Clear();

                // Clear previously added unbound columns
                itemGrid.DisplayLayout.Bands[0].Columns.ClearUnbound();

                SetItemsCommon(value);
            }
        }

        /// <summary>
        /// Items2 sets the DataSource property to your IList. And turns
        /// off all auto add columns in Grid. You have to add columns manually
        /// to grid in order to see any data. Valid items inside the IList are those inheriting IBindingList and IObject.
        /// If your IList inherits BindingListAfterDelEventArgs, changes will reflect
        /// to UI and back. If IList inherits from IObject, data retrieved from grid back
        /// will have Dirty set, so upon calling Save() you have to do a save per item that
        /// has been changed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Obsolete("Details in the comment")]
        public IList Items2
        {
            get { return _items; }
            set
            {
                // Unlike Items, existing handlers and unbound columns survive; bound columns are
                // hidden after binding, so only columns added by hand are shown.
                SetItemsCommon(value);

                 // Set the auto add columns to hidden
                var columns = itemGrid.DisplayLayout.Bands[0].Columns;
                foreach (var col in columns)
                {
                    if (col.IsBound) col.Hidden = true;
                }
            }
        }

        private void SetItemsCommon(IList items)
        {
            // A snapshot copy: items added to the list later are not seen by the handler until
            // RefreshData or a new assignment. A null list makes Cast throw ArgumentNullException
            // before the data source is changed.
            ItemHandler.Items = new List<object>(items.Cast<object>());

            // Rebinding makes the grid initialize its layout and rows again, which runs the
            // handlers currently registered.
            bindingSource1.DataSource = items;
            _items = items;

            // Since we just got a new item source, let's set the columns header visibility again (groan..)
            ShowColumnHeaders = _showColumnHeaders;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ActiveItem { get { return ItemHandler.ActiveItem; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ActiveItemIndex { get { return ItemHandler.ActiveItemIndex; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<int> SelectedIndices { get { return ItemHandler.SelectedIndices; } }

        /// <summary>
        /// Returns the currently selected item.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value { get { return ItemHandler.ActiveItem; } set { SelectItem(value); } }

        public BoundGridHandler<object> ItemHandler { get { return _itemHandler; } }

        #endregion

        #region Constructions etc..

        public ListEditor()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because that is where itemGrid is created.
            _itemHandler = new BoundGridHandler<object>(itemGrid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var appearance1 = new Infragistics.Win.Appearance();
            var ultraGridBand1 = new UltraGridBand("BindingList`1", -1);
            var appearance2 = new Infragistics.Win.Appearance();
            var appearance3 = new Infragistics.Win.Appearance();
            var appearance4 = new Infragistics.Win.Appearance();
            var appearance5 = new Infragistics.Win.Appearance();
            var appearance6 = new Infragistics.Win.Appearance();
            var appearance7 = new Infragistics.Win.Appearance();
            var resources = new ComponentResourceManager(typeof(ListEditor));
            var appearance8 = new Infragistics.Win.Appearance();
            var appearance9 = new Infragistics.Win.Appearance();
            var appearance10 = new Infragistics.Win.Appearance();
            var appearance11 = new Infragistics.Win.Appearance();
            var appearance12 = new Infragistics.Win.Appearance();
            var appearance13 = new Infragistics.Win.Appearance();
            itemGrid = new UltraGrid();
            bindingSource1 = new BindingSource(components);
            ((ISupportInitialize)itemGrid).BeginInit();
            ((ISupportInitialize)bindingSource1).BeginInit();
            SuspendLayout();
            // 
            // itemGrid
            // 
            itemGrid.DataSource = bindingSource1;
            appearance1.BackColor = SystemColors.Window;
            appearance1.BorderColor = SystemColors.InactiveCaption;
            itemGrid.DisplayLayout.Appearance = appearance1;
            itemGrid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            ultraGridBand1.Override.CellClickAction = CellClickAction.RowSelect;
            itemGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            itemGrid.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance2.BackColor = SystemColors.ActiveBorder;
            appearance2.BackColor2 = SystemColors.ControlDark;
            appearance2.BackGradientStyle = GradientStyle.Vertical;
            appearance2.BorderColor = SystemColors.Window;
            itemGrid.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = SystemColors.GrayText;
            itemGrid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            itemGrid.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance4.BackColor = SystemColors.ControlLightLight;
            appearance4.BackColor2 = SystemColors.Control;
            appearance4.BackGradientStyle = GradientStyle.Horizontal;
            appearance4.ForeColor = SystemColors.GrayText;
            itemGrid.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            itemGrid.DisplayLayout.MaxColScrollRegions = 1;
            itemGrid.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = SystemColors.Window;
            appearance5.ForeColor = SystemColors.ControlText;
            itemGrid.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            itemGrid.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
            itemGrid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            itemGrid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            itemGrid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            itemGrid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
            itemGrid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.None;
            appearance6.BackColor = SystemColors.Window;
            itemGrid.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = Color.Silver;
            appearance7.ImageVAlign = VAlign.Middle;
            appearance7.TextTrimming = TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance7, "appearance7");
            itemGrid.DisplayLayout.Override.CellAppearance = appearance7;
            itemGrid.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
            itemGrid.DisplayLayout.Override.CellPadding = 0;
            itemGrid.DisplayLayout.Override.DefaultRowHeight = 20;
            appearance8.BackColor = SystemColors.Control;
            appearance8.BackColor2 = SystemColors.ControlDark;
            appearance8.BackGradientAlignment = GradientAlignment.Element;
            appearance8.BackGradientStyle = GradientStyle.Horizontal;
            appearance8.BorderColor = SystemColors.Window;
            itemGrid.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            resources.ApplyResources(appearance9, "appearance9");
            itemGrid.DisplayLayout.Override.HeaderAppearance = appearance9;
            itemGrid.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            itemGrid.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = Color.WhiteSmoke;
            itemGrid.DisplayLayout.Override.RowAlternateAppearance = appearance10;
            appearance11.BackColor = SystemColors.Window;
            appearance11.BorderColor = Color.Silver;
            itemGrid.DisplayLayout.Override.RowAppearance = appearance11;
            itemGrid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            appearance12.BackColor = Color.Silver;
            appearance12.BackColor2 = Color.Black;
            appearance12.BackGradientStyle = GradientStyle.Vertical;
            appearance12.BorderColor = Color.Black;
            itemGrid.DisplayLayout.Override.SelectedRowAppearance = appearance12;
            itemGrid.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            itemGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
            appearance13.BackColor = SystemColors.ControlLight;
            itemGrid.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            itemGrid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
            itemGrid.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;
            itemGrid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            resources.ApplyResources(itemGrid, "itemGrid");
            itemGrid.Name = "itemGrid";
            itemGrid.UseFlatMode = DefaultableBoolean.True;
            itemGrid.InitializeLayout += ItemGridInitializeLayout;
            itemGrid.InitializeRow += ItemGridInitializeRow;
            itemGrid.AfterRowActivate += ItemGridAfterRowActivate;
            itemGrid.DoubleClickRow += ItemGridDoubleClickRow;
            // 
            // bindingSource1
            // 
            bindingSource1.AllowNew = false;
            // 
            // ListEditor
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(itemGrid);
            Name = "ListEditor";
            ((ISupportInitialize)itemGrid).EndInit();
            ((ISupportInitialize)bindingSource1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Selecting item

        public void SelectIndex(int index)
        {
            ItemHandler.SelectIndex(index);
        }

        public void SelectItem(object item)
        {
            ItemHandler.Select(item);
        }

        #endregion

        #region Misc Public

        public void RefreshData()
        {
            // The grid is rebound first, then the handler's copy is rebuilt from _items; with no
            // list ever assigned, Cast on null throws ArgumentNullException.
            itemGrid.DataBind();

            ItemHandler.Items = new List<object>(_items.Cast<object>());
        }

        /// <summary>
        /// Adds unbound column. Ie. the column content is not directly tied to the actual sourceItems in the list, but instead
        /// is populated manually where and when necessary.
        /// </summary>
        /// <param name="columnKey">The key for the column.</param>
        /// <param name="columnHeaderText">Text to appear on column header.</param>
        /// <param name="cellHandler">The function/method which will return value for given column in given grid row.</param>
        public UltraGridColumn AddUnboundColumn(string columnKey, string columnHeaderText, UnboundCellHandler cellHandler)
        {
            var columns = itemGrid.DisplayLayout.Bands[0].Columns;

            // Hide existing (bound) ones
            foreach (var col in columns)
            {
                // Runs on every call, so once any unbound column exists only unbound columns stay
                // visible.
                if (col.IsBound) col.Hidden = true;
            }

            // Add new unbound column
            var newColumn = columns.Add(columnKey);
            newColumn.Header.Caption = columnHeaderText;

            // Rows already shown get a value for this column only when the grid initializes them
            // again, for example after RefreshData.
            _customColumHandlers.Add(columnKey, cellHandler);

            return newColumn;
        }

        public void MoveUp()
        {
            GridUtil.MoveUp(itemGrid);
        }

        public void MoveDown()
        {
            GridUtil.MoveDown(itemGrid);
        }

        #endregion

        #region Controls Callbacks & UI handling

        private void ItemGridInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Once an unbound column is registered, subscribers are no longer told about layout
            // initialization.
            if (InitializeLayout != null && _customColumHandlers.Count == 0)
                InitializeLayout(sender, e);
        }

        private void ItemGridInitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Fill unbound columns in...
            foreach (var item in _customColumHandlers)
            {
                // The key is the columns key and value is the handler for changing the value in it..
                var columnKey = item.Key;
                var cell = e.Row.Cells[columnKey];
                var func = item.Value;

                // For example, with a handler for "Total", the row at list index 2 calls it with
                // ("Total", that row's item, 2, the cell), and the result is stored as the cell
                // value.
                cell.Value = func(columnKey, e.Row.ListObject, e.Row.ListIndex, cell);
            }
        }

        private void ItemGridAfterRowActivate(object sender, EventArgs e)
        {
            // With no subscriber the activated row is not marked selected either, so selection
            // follows activation only while someone listens.
            if (ItemSelected != null)
            {
                itemGrid.ActiveRow.Selected = true;
                ItemSelected(this, e);
            }
        }

        private void ItemGridDoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // The control, not the grid, is passed as sender, and e is the grid's
            // DoubleClickRowEventArgs.
            if (ItemDoubleClicked != null) ItemDoubleClicked(this, e);
        }

        #endregion
    }
}
