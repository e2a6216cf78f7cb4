using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evolve.Security.Users;

namespace DRAVEVIO.CT.Common.WinForms.Parameters.UI
{
    /// <summary>
    /// The parameters list: a grid bound to the parameter items (id, name, value, unit, min, max).
    /// </summary>
    public class BindableParametersList : UserControl, IParametersList
    {
        private readonly DataGridView _grid = new DataGridView
                                              {
                                                  Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                                                  SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false,
                                                  AutoGenerateColumns = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
                                              };
        private readonly DataGridViewTextBoxColumn _idColumn;

        public BindableParametersList()
        {
            _idColumn = AddColumn("Id", "Id");
            AddColumn("Name", "Name");
            AddColumn("Value", "Value");
            AddColumn("Unit", "Unit");
            AddColumn("Min", "Min");
            AddColumn("Max", "Max");
            Controls.Add(_grid);
            _grid.SelectionChanged += (s, e) => Raise(SelectedItemChanged, SelectedItem);
            _grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    Raise(ItemDoubleClicked, _grid.Rows[e.RowIndex].DataBoundItem as IParameterItem);
                }
            };
            // a data point row is dragged onto a group of the tree (GroupTree takes the row)
            _grid.MouseMove += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && _grid.CurrentRow != null)
                {
                    _grid.DoDragDrop(_grid.CurrentRow, DragDropEffects.Copy);
                }
            };
            Disposed += (s, e) =>
            {
                var handler = GuiDisposing;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler GuiDisposing;
        public event EventHandler<AuthenticationEventArgs> AuthenticationChanged;
        public event EventHandler<ItemEventArgs> SelectedItemChanged;
        public event EventHandler<ItemEventArgs> ItemDoubleClicked;

        public bool IsIdColumnHidden
        {
            get { return !_idColumn.Visible; }
            set { _idColumn.Visible = !value; }
        }

        /// <summary>
        /// The alternative display mode (snapshot values) shows the same columns.
        /// </summary>
        public bool UseAlternativeDisplayMode { set { } }

        public IParameterItem SelectedItem
        {
            get { return _grid.CurrentRow == null ? null : _grid.CurrentRow.DataBoundItem as IParameterItem; }
        }

        public IBindingList DataSource
        {
            set
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => _grid.DataSource = value)); // the tab shows a group from a worker thread
                    return;
                }
                _grid.DataSource = value;
            }
        }

        /// <summary>
        /// Enter on a row acts as a double click: it opens a folder or enters (edits) a data point.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter && _grid.CurrentRow != null)
            {
                Raise(ItemDoubleClicked, _grid.CurrentRow.DataBoundItem as IParameterItem);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private DataGridViewTextBoxColumn AddColumn(string property, string header)
        {
            var column = new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, Name = property };
            _grid.Columns.Add(column);
            return column;
        }

        private void Raise(EventHandler<ItemEventArgs> handler, IParameterItem item)
        {
            if (handler != null)
            {
                handler(this, new ItemEventArgs(item));
            }
        }
    }
}
