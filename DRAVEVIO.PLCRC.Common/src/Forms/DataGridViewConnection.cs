/*
 * Connects a FilteredDataGridView to its data source through a CurrencyManager and keeps the
 * grid's per-column sort state, filter fields and page loading. SetDataConnection must run first,
 * since List, PageList and FilterCollection all read through the currency manager's list.
 * SetSortingColumn cycles a column's mode and keeps a 1-based priority per column, which Sort
 * turns into ordered sort descriptions. ChangeFilter swaps one FilterField per property name, and
 * the next page loads on a BackgroundWorker that restores the scroll position when done.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DRAVEVIO.PLCRC.Common.Forms
{
  internal class DataGridViewConnection
  {
    #region Fields

    /// <summary>
    /// Runs PageList.LoadNextPage off the UI thread; its argument is handed back as the result so
    /// completion can restore the scroll position.
    /// </summary>
    private readonly BackgroundWorker _backgroundWorker;


    /// <summary>
    /// Data grid view with whom this connecion object is associated.
    /// </summary>
    private readonly FilteredDataGridView _owner;
    /// <summary>
    /// Current sort mode per clicked column; a column stays here even after its mode returns to
    /// None.
    /// </summary>
    private readonly Dictionary<DataGridViewColumn, SortOrder> _columnSortingModes = new Dictionary<DataGridViewColumn,SortOrder>();
    /// <summary>
    /// 1-based sort priority per sorted column, renumbered to stay contiguous when a column leaves.
    /// </summary>
    private readonly Dictionary<DataGridViewColumn, int> _columnSortingOrder = new Dictionary<DataGridViewColumn, int>();
    /// <summary>
    /// Filter fields currently applied, keyed by property name, so a new field for the same
    /// property replaces the old one.
    /// </summary>
    private readonly Dictionary<string, FilterField> _assignedFilterFields = new Dictionary<string, FilterField>();

    private object _dataSource;
    private string _dataMember;
    private CurrencyManager _currencyManager;
    private PropertyDescriptorCollection _itemProeprties;

    /// <summary>
    /// Last priority handed out; the next newly sorted column gets this value plus one.
    /// </summary>
    private int _sortedColumnCount;

    #endregion

    #region Constructors

    public DataGridViewConnection(FilteredDataGridView owner)
    {
      _owner = owner;

      _backgroundWorker = new BackgroundWorker();
      _backgroundWorker.DoWork += BackgroundWorkerDoWork;
      _backgroundWorker.RunWorkerCompleted += BackgroundWorkerRunWorkerCompleted;
    }

    #endregion

    #region Properties

    public System.Collections.IList List
    {
      get 
      {
        if (_currencyManager == null)
        {
          return null;
        }

        return _currencyManager.List;
      }
    }
    
    public IPaginableEnumerable PageList
    {
      get 
      { 
        // Requires the bound list to be a BindingSource; yields null when its DataSource does not
        // implement IPaginableEnumerable.
        return ((BindingSource)List).DataSource as IPaginableEnumerable; 
      }
    }

    public IFilter FilterCollection
    {
      get
      {
        return ((BindingSource)List).DataSource as IFilter;
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Cycles None, Ascending, Descending, None: a first click gives Ascending, a third click
    /// returns None.
    /// </summary>
    public SortOrder SetSortingColumn(DataGridViewColumn dataGridViewColumn)
    {
      if (!_columnSortingModes.ContainsKey(dataGridViewColumn))
      {
        _columnSortingModes.Add(dataGridViewColumn, SortOrder.None);
      }

      SortOrder previusSortOrder = _columnSortingModes[dataGridViewColumn];
      switch (_columnSortingModes[dataGridViewColumn])
      {
        case SortOrder.None  : _columnSortingModes[dataGridViewColumn] = SortOrder.Ascending; break;
        case SortOrder.Ascending  : _columnSortingModes[dataGridViewColumn] = SortOrder.Descending; break;
        case SortOrder.Descending : _columnSortingModes[dataGridViewColumn] = SortOrder.None; break;
      }
      SetSortOrder(dataGridViewColumn, previusSortOrder, _columnSortingModes[dataGridViewColumn]);
      return _columnSortingModes[dataGridViewColumn];
    }

    public string GetColumnSortableOrder(DataGridViewColumn column)
    {
      if (_columnSortingOrder.ContainsKey(column))
      {
        return _columnSortingOrder[column].ToString();
      }       
      return string.Empty;

    }

    /// <summary>
    /// Example: with A=1, B=2, C=3, turning A to None removes it and renumbers B=1, C=2 with the
    /// count at 2, so clicking A again gives it 3.
    /// </summary>
    private void SetSortOrder(DataGridViewColumn column, SortOrder previusSortOrder, SortOrder currensSortOrder)
    {
      if (_columnSortingOrder.Any(x => x.Key == column) == false)
      {
        _columnSortingOrder.Add(column, ++_sortedColumnCount);
      }
      else
      {
        if (currensSortOrder == SortOrder.None && previusSortOrder != SortOrder.None)
        {
          _columnSortingOrder.Remove(column);
          List<DataGridViewColumn> sortKeys = _columnSortingOrder.Keys.ToList();
          if (sortKeys.Count > 1)
          {
            // Every remaining key still has a priority, so this orders them by their old numbers.
            sortKeys.Sort(GataGridViewColumnComparation);
          }

          foreach (DataGridViewColumn sortKey in sortKeys)
          {
            // A key's position in the sorted list becomes its new priority, closing the gap left
            // by the removed column.
            _columnSortingOrder[sortKey] = sortKeys.IndexOf(sortKey) + 1;
          }          
          _sortedColumnCount = sortKeys.Count;
        }
      }      
    }

    /// <summary>
    /// Columns with a priority come before those without; two columns without one compare equal.
    /// </summary>
    private int GataGridViewColumnComparation(DataGridViewColumn c1, DataGridViewColumn c2)
    {
      if (!_columnSortingOrder.ContainsKey(c1) && _columnSortingOrder.ContainsKey(c2))
      {
        return 1;
      }
      if (_columnSortingOrder.ContainsKey(c1) && !_columnSortingOrder.ContainsKey(c2))
      {
        return -1;
      }
      if (!_columnSortingOrder.ContainsKey(c1) && !_columnSortingOrder.ContainsKey(c2))
      {
        return 0;
      }
      return _columnSortingOrder[c1].CompareTo(_columnSortingOrder[c2]);
    }

    public void SetDataConnection(object dataSource, string dataMember)
    {
      _dataSource = dataSource;
      _dataMember = dataMember;
      // The manager is left null when there is no binding context, no source or the source is
      // DBNull.
      _currencyManager = _owner.BindingContext != null && _dataSource != null && _dataSource != DBNull.Value
                           ? _owner.BindingContext[_dataSource, _dataMember] as CurrencyManager
                           : null;
      // These descriptors map a column's DataPropertyName to a property when sort descriptions are
      // built.
      _itemProeprties = _currencyManager != null ? _currencyManager.GetItemProperties() : null;
    }


    /// <summary>
    /// Requires the bound list to implement IBindingListView.
    /// </summary>
    public void Sort()
    {
      ((IBindingListView)List).ApplySort(GetSortDesctriptionCollection());
    }

    public bool CanLoadNextPage()
    {
      if (PageList == null || PageList.IsPageSource == false)
      {
        return false;
      }

      if (_owner.LastDisplayedRow == null)
      {
        return false;
      }

      // Loads only near the end: with Count 100, last displayed row 90 passes, row 89 stops here.
      if (_owner.LastDisplayedRow.Index < (PageList.Count - 10))
      {
        return false;
      }

      if (_backgroundWorker.IsBusy || PageList.EndOfData)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// firstIndex travels through the worker as its result and becomes the first displayed row
    /// afterwards.
    /// </summary>
    public void LoadNextPage(int firstIndex)
    {
      PageList.BeginLoadNextPage();
      _backgroundWorker.RunWorkerAsync(firstIndex);
    }

    public SortOrder GetSortOrder(DataGridViewColumn column)
    {
      if (_columnSortingModes.ContainsKey(column))
      {
        return _columnSortingModes[column];
      }

      return SortOrder.None;
    }

    public void ChangeFilter(FilterField currentFilterField)
    {
      // Captured before the change; when no cell was current, CurrentCell is set back to null once
      // filtering resumes.
      bool isEmptyRow = _owner.CurrentCell != null;
      // Suspending makes the removal and addition below apply as one filter change.
      FilterCollection.SuspendFiltering();

      string propertyName = currentFilterField.Name;
      // The old field for this property is always removed first, so AddFilterField never meets a
      // duplicate key.
      ResetFilterField(propertyName);
      if (CanAddFilterFieldCollection(currentFilterField))
      {
        AddFilterField(propertyName, currentFilterField);
      }
      else
      {
        RemovedFilterField(propertyName);
      }
      
      FilterCollection.ResumeFiltering();

      if (!isEmptyRow)
      {
        _owner.CurrentCell = null;
      }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// None maps to Ascending, though GetSortDesctriptionCollection skips None columns before
    /// calling this.
    /// </summary>
    private ListSortDirection MapTo(SortOrder sortOrder)
    {
      switch (sortOrder)
      {
        case SortOrder.Ascending  : return ListSortDirection.Ascending;
        case SortOrder.Descending : return ListSortDirection.Descending;
        default                   : return ListSortDirection.Ascending;
      }
    }

    private ListSortDescriptionCollection GetSortDesctriptionCollection()
    {
      List<ListSortDescription> lsdList = new List<ListSortDescription>();
      // Ordered by priority; columns without one sort last at int.MaxValue.
      foreach (KeyValuePair<DataGridViewColumn, SortOrder> columnSortOrder in _columnSortingModes.OrderBy(x => _columnSortingOrder.ContainsKey(x.Key) ? _columnSortingOrder[x.Key] : int.MaxValue))
      {
        if (columnSortOrder.Value != SortOrder.None)
        {
          // The lookup ignores case, and columns whose property is not found are skipped.
          PropertyDescriptor pd = _itemProeprties.Find(columnSortOrder.Key.DataPropertyName, true);
          if (pd != null)
          {
            lsdList.Add(new ListSortDescription(pd, MapTo(columnSortOrder.Value)));                               
          }
        }
      }
      return new ListSortDescriptionCollection(lsdList.ToArray());
    }

   
    private void ResetFilterField(string propertyName)
    {
      FilterField resetFilterField;
      if (!_assignedFilterFields.TryGetValue(propertyName, out resetFilterField))
      {
        return;
      }

      FilterCollection.Filter.Remove(resetFilterField);
      _assignedFilterFields.Remove(propertyName);
    }

    private void  RemovedFilterField(string propertyName)
    {
      FilterCollection.Filter.Remove(propertyName);
      _assignedFilterFields.Remove(propertyName);
    }

    private void AddFilterField(string propertyName, FilterField currentFilterField)
    {
      FilterCollection.Filter.Add(currentFilterField);
      _assignedFilterFields.Add(propertyName, currentFilterField);
    }

    /// <summary>
    /// A field is applied only when it has a value that is not empty.
    /// </summary>
    private bool CanAddFilterFieldCollection(FilterField currentFilterField)
    {
      return currentFilterField != null && currentFilterField.Value != null && currentFilterField.Value.IsEmpty == false;
    }

    private void BackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      int lastFisibalScrollingRowIndex = 0;
      // On an error or a non-integer result the grid scrolls back to row 0.
      if (e.Error == null && e.Result is int)
      {
        lastFisibalScrollingRowIndex = Convert.ToInt32(e.Result);
      }
      
      // Called even when loading failed, so every BeginLoadNextPage is paired with an end.
      PageList.EndLoadNextPage();
      _owner.FirstDisplayedScrollingRowIndex = lastFisibalScrollingRowIndex;
      _owner.Refresh();
    }
     
    private void BackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
    {                  
      e.Result = e.Argument;
      PageList.LoadNextPage();      
    }

    #endregion
  }
}
