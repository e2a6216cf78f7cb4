using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace RENLEZA.Win.UI.Common
{
    /// <summary>
    /// Provides basic grid handling for working with a grid bound to a list of items to coordinate the active item with the UI.
    /// </summary>
    /// <typeparam name="T">Type of items bound to the grid</typeparam>
    public class BoundGridHandler<T>
    {
        /// <summary>
        /// Event handler methods for a grid that is bound to a list of items. 
        /// Passes the item and item index back. e.g.
        /// 
        ///        # void Handler(T item, int listIndex);
        /// </summary>
        public delegate void ItemHandler(T item, int listIndex);

        readonly int _bandIndex;
        readonly UltraGrid _itemGrid;
        IList<T> _items;

        /// <summary>
        /// Gets the index of the band that is bound to the item list. There can be one and only one bound band. 
        /// This is not necessarily the band zero, although it is in most cases.
        /// </summary>
        /// <value>The index of the band that is bound.</value>
        public int BandIndex { get { return _bandIndex; } }

        /// <summary>
        /// Gets and sets the list of item items bound to the grid band. The instance of the <see cref="IList{T}"/> must be unique, as the
        /// methods do not call the grid's DataBind. 
        /// 
        /// For dynamic updates to the UI, use the <see cref="BindItems(System.Collections.Generic.IList{T})"/>method which is equivalent to DataSource = value followed
        /// by DataBind.
        /// </summary>
        /// <value>The item list.</value>
        public IList<T> Items { get { return _items; } set { _items = value; } }

        /// <summary>
        /// Gets the active item of the grids bound item list.
        /// </summary>
        /// <value>The T item or NULL if grid contains no items or items are not bound.</value>
        public T ActiveItem
        {
            get
            {
                if (_items == null || _items.Count == 0)
                    return default(T);

                UltraGridRow activeRow = Grid.ActiveRow;
                return activeRow == null ? default(T) : (T)activeRow.ListObject;
            }
        }

        /// <summary>
        /// Gets the zero based index of the active item.
        /// </summary>
        /// <value>The index of the active item or -1 if grid contains no items or items are not bound.</value>
        public int ActiveItemIndex
        {
            get
            {
                var activeRow = Grid.ActiveRow;
                return activeRow == null ? -1 : activeRow.ListIndex; 
            }
        }

        /// <summary>
        /// Gets the list of selected items.
        /// </summary>
        /// <value>The items of type T or an empty list if no items are selected.</value>
        public IList<T> SelectedItems
        {
            get
            {
                SelectedRowsCollection gridSelected = Grid.Selected.Rows;
                IList<T> list = new List<T>();
                foreach (UltraGridRow row in gridSelected)
                {
                    list.Add((T)row.ListObject); // should always be of type T
                }
                return list;
            }                  
        }

        /// <summary>
        /// Gets the indices of the selected items in the bound list.
        /// </summary>
        /// <value>The list of selected indices or an empty list if none are selected.</value>
        public IList<int> SelectedIndices
        {
            get
            {
                SelectedRowsCollection gridSelected = Grid.Selected.Rows;
                IList<int> indices = new List<int>(gridSelected.Count);
                foreach (UltraGridRow row in gridSelected) 
                {
                    indices.Add(row.ListIndex);
                }
                return indices;
            }
        }

        /// <summary>
        /// Gets the bound grid.
        /// </summary>
        /// <value>The grid.</value>
        public UltraGrid Grid { get { return _itemGrid; } }
        
        /// <summary>
        /// Occurs when an item is selected.
        /// </summary>
        public event ItemHandler ItemSelected;

        /// <summary>
        /// Occurs when the item row is double clicked.
        /// </summary>
        public event ItemHandler ItemDoubleClicked;

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundGridHandler&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="grid">The grid.</param>
        public BoundGridHandler(UltraGrid grid) : this(grid, 0) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BoundGridHandler&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="band">The band.</param>
        public BoundGridHandler(UltraGrid grid, int band)
        {
            _itemGrid = grid;
            _bandIndex = band;
            
            Grid.AfterRowActivate += (c, d) =>
                {
                    if (grid.ActiveRow.Band.Index != _bandIndex) return;
                    if (ItemSelected != null) ItemSelected(ActiveItem, ActiveItemIndex);
                };
            Grid.DoubleClickRow += delegate(object sender, DoubleClickRowEventArgs e)
            {
                if (grid.ActiveRow.Band.Index != _bandIndex) return;
                if (ItemDoubleClicked != null) ItemDoubleClicked((T)e.Row.ListObject, e.Row.ListIndex);
            };
        }
        
        /// <summary>
        /// Moves the current grid selection up.
        /// </summary>
        public void MoveSelectionUp()
        {
            GridUtil.MoveUp(Grid);
        }

        /// <summary>
        /// Moves the current grid selection down.
        /// </summary>
        public void MoveSelectionDown()
        {
            GridUtil.MoveDown(Grid);
        }
        
        /// <summary>
        /// Activates and selects an item at the given index in the list.
        /// </summary>
        /// <param name="index">The index of the item.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">The index was not found in the gird.</exception>
        public void SelectIndex(int index)
        {
            UltraGridRow item = GridUtil.FindBoundRowByListIndex(Grid, index);
            if (item == null) throw new ArgumentOutOfRangeException("index");
            item.Selected = true;
            item.Activate();
        }

        /// <summary>
        /// Activates and selects an item that is in the list. 
        /// </summary>
        /// <param name="item">The item in the list. Equality is based on <see cref="object.Equals(object)"/></param>
        /// <exception cref="System.ArgumentException">If item is not found in the grid.</exception>
        public void Select(T item)
        {
            UltraGridRow foundRow = GridUtil.FindBoundRow(Grid, item);
            if (foundRow == null)
            {
                throw new ArgumentException();
            }
            foundRow.Selected = true;
            foundRow.Activated = true;
        }

        /// <summary>
        /// Gets the grid row for a given list index.
        /// </summary>
        /// <param name="listIndex">The nth index of the row in the grid.</param>
        /// <returns></returns>
        public UltraGridRow GetRow(int listIndex)
        {
            return GridUtil.FindBoundRowByListIndex(Grid, listIndex);
        }

        /// <summary>
        /// Gets the grid row for a given bound item.
        /// </summary>
        /// <param name="boundItem">A bound item that is in the data source of the grid.</param>
        /// <returns></returns>
        public UltraGridRow GetRow(T boundItem)
        {
            var index = _items == null ? -1 : _items.IndexOf(boundItem);
            if (index == -1) return null;
            return GridUtil.FindBoundRowByListIndex(Grid, index);
        }

        /// <summary>
        /// Binds the item list to the grid using the grid's data bind mechanism.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public void BindItems(IList<T> dataSource)
        {
            Grid.DataSource = dataSource;
            _items = dataSource;
        }

        /// <summary>
        /// Binds the items, using the layout updating mode to invalidate the grid.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="invalidate">if set to <c>true</c> invalidate the grid.</param>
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
        /// Performs a data bind of the current item list, useful if the reference of the list does not change, but the 
        /// contents must be rebound. This may cause the grid to lose field customization for banded grids.
        /// </summary>
        /// <param name="reselectActiveItem">if set to <c>true</c> reset the active item after databind.</param>
        public void RebindData(bool reselectActiveItem)
        {
            if (_items == null) return;
            try
            {
                T active = ActiveItem; // save
                Grid.BeginUpdate();
                Grid.DataBind();
                if (reselectActiveItem && active != null)
                {
                    int index = _items.IndexOf(active);
                    if (index > -1) SelectIndex(index);
                }
            }
            finally
            {
                Grid.EndUpdate(true);
            }
        }
    }
}
