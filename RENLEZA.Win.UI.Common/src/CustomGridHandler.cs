using System;
using System.Collections;
using RENLEZA.Win.UI.Common.Properties;

namespace RENLEZA.Win.UI.Common
{
	/// <summary>
	/// Handles special cases with grid
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class CustomGridHandler<T> : IGridHandler<T> where T : class
	{
		private readonly System.Windows.Forms.DataGridView _dataGridView;

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomGridHandler&lt;T&gt;"/> class.
		/// </summary>
		/// <param name="grid">The grid.</param>
		/// <exception cref="ArgumentNullException">grid</exception>
		public CustomGridHandler(System.Windows.Forms.DataGridView grid)
		{
			if (grid == null)
			{
				throw new ArgumentNullException("grid");
			}
			_dataGridView = grid;
		}

		/// <summary>
		/// Sorts this instance.
		/// </summary>
		public void Sort()
		{
			if (_dataGridView.SortedColumn != null)
			{
				_dataGridView.Sort(_dataGridView.SortedColumn, _dataGridView.SortOrder == System.Windows.Forms.SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
			}
		}

		/// <summary>
		/// Moves the row selection UP.
		/// Added because DataGridView does not have support for it.
		/// </summary>
		public void MoveUp()
		{
			if (_dataGridView.Rows.Count <= 0)
			{
				return;
			}
			if (_dataGridView.SelectedRows.Count <= 0)
			{
				return;
			}
			int i = _dataGridView.SelectedRows[0].Index;
			if (_dataGridView.SelectedRows[0].Index >= 1)
			{
				_dataGridView.Rows[i].Selected = false;
				_dataGridView.Rows[i - 1].Selected = true;
			}
			else
			{
				_dataGridView.Rows[i].Selected = false;
				_dataGridView.Rows[_dataGridView.Rows.Count - 1].Selected = true;
			}
		}

		/// <summary>
		/// Moves the row selection DOWN
		/// Added because DataGridView does not have support for it.
		/// </summary>
		public void MoveDown()
		{
			if (_dataGridView.Rows.Count <= 0)
			{
				return;
			}
			if (_dataGridView.SelectedRows.Count <= 0)
			{
				return;
			}
			int i = _dataGridView.SelectedRows[0].Index;
			if (i + 1 < _dataGridView.Rows.Count)
			{
				_dataGridView.Rows[i].Selected = false;
				_dataGridView.Rows[i + 1].Selected = true;
			}
			else
			{
				_dataGridView.Rows[i].Selected = false;
				_dataGridView.Rows[0].Selected = true;
			}
		}

		/// <summary>
		/// Gets the selected rows count.
		/// </summary>
		/// <value>
		/// The selected rows count.
		/// </value>
		public int SelectedRowsCount
		{
			get { return _dataGridView.SelectedRows.Count; }
		}

		/// <summary>
		/// Gets the active item.
		/// </summary>
		/// <value>
		/// The active item.
		/// </value>
		public T ActiveItem
		{
			get
			{
				if (_dataGridView.SelectedRows.Count == 0)
				{
					return null;
				}
				return (T)_dataGridView.SelectedRows[0].DataBoundItem;
			}
		}

		/// <summary>
		/// Selects the first visible row.
		/// </summary>
		public void SelectFirstVisibleRow()
		{
			if (_dataGridView.FirstDisplayedCell == null)
			{
				return;
			}
			if (_dataGridView.Rows.Count > 0)
			{
				_dataGridView.Rows[_dataGridView.FirstDisplayedCell.RowIndex].Selected = true;
			}
		}

		/// <summary>
		/// Binds the data sources.
		/// </summary>
		/// <param name="dataSource">Data source.</param>
		public void BindItems(ICollection dataSource)
		{
			_dataGridView.DataSource = dataSource;
		}

		/// <summary>
		/// Selects the specified <paramref name="descriptor"/>
		/// </summary>
		public void Select(T descriptor)
		{
			foreach (System.Windows.Forms.DataGridViewRow row in _dataGridView.Rows)
			{
				if (row.DataBoundItem != null && row.DataBoundItem.Equals(descriptor))
				{
					row.Selected = true;
				}
			}
		}
	}
}
