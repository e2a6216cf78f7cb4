namespace RENLEZA.Win.UI.Modules.Configurator.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using RENLEZA.Win.UI.Modules.Configurator.GridView;
    using RENLEZA.Win.UI.Modules.Configurator.Profiles;
    using RENLEZA.Win.UI.Modules.Configurator.Properties;

    using PECConfigurator.BL.Core.Target;
    using PECConfigurator.BL.TargetConfiguration;
    using PECConfigurator.BL.TargetConfigurationElements;
    
    /// <summary>
    /// Grid presenter for command list.
    /// </summary>
    internal class CommandsGridViewPresenter : GridPresenterBase
    {
        /// <summary>
        /// The grid view.
        /// </summary>
        private readonly DataGridView _gridView;

        /// <summary>
        /// Shows or hides the EXE (execute) column of the command list.
        /// </summary>
        private readonly bool _showExeColumn;

        /// <summary>
        /// The filter for the command list. Commands which are not supported for the current PEC type are removed.
        /// </summary>
        private readonly IPecToolProfile _profile;

        /// <summary>
        /// The currently selected component.
        /// </summary>
        private string _currentComponent = string.Empty;

        /// <summary>
        /// Determines the number of visible arguments.
        /// </summary>
        private int _maxNumArgs;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandsGridViewPresenter"/> class.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="profile">The pec tools profile.</param>
        /// <param name="showExeColumn">Show exe column in grid view.</param>
        internal CommandsGridViewPresenter(DataGridView gridView, IPecToolProfile profile, bool showExeColumn)
            : base(new GridWrapper(gridView))
        {
            if (gridView == null)
            {
                throw new ArgumentNullException("gridView");
            }

            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            _profile = profile;
            _showExeColumn = showExeColumn;

            // store internally to simplify event handling code
            _gridView = gridView;

            InitializeGrid();

            _gridView.CellValidating += DataGridViewGeneralConfigCellValidating;
            _gridView.CurrentCellDirtyStateChanged += DataGridViewGeneralConfigCurrentCellDirtyStateChanged;
            _gridView.CellFormatting += DataGridViewGeneralConfigCellFormatting;
            _gridView.CellParsing += DataGridViewGeneralConfigCellParsing;
            _gridView.CellDoubleClick += DataGridViewGeneralConfigCellDoubleClick;
            _gridView.DataBindingComplete += DataGridViewGeneralConfigDataBindingComplete;
        }
        
        /// <summary>
        /// Updates the grid view and setup column data.
        /// If the target changed to the BaseFG, GridViewTarget is not reset.
        /// </summary>
        /// <param name="setupDataTableArg">
        /// The set up data table argument.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool Update(SetupDataTableArg setupDataTableArg)
        {
            BeginUpdate(setupDataTableArg.PecTarget);
            _currentComponent = setupDataTableArg.Component;

            return SetupDataTable();
        }

        /// <summary>
        /// Sets the column data with data from database.
        /// </summary>
        /// <returns>True on success, false otherwise.</returns>
        private bool SetupDataTable()
        {
            // Setup data for the data grid from the command list
            List<CommandItem> source = new List<CommandItem>();

            _maxNumArgs = 0;

            if (CurrentPecTarget == null || !CurrentPecTarget.IsOpen || CurrentPecTarget.Configuration == null)
            {
                return false;
            }

            foreach (Command command in ((ICommandsContainer)CurrentPecTarget.Configuration).Commands
                .Where(cmd => cmd != null)
                .Where(cmd => _profile.IsCommandAvailable(cmd))
                .Where(cmd =>
                    !cmd.hidden &&
                    cmd.Component != null &&
                    cmd.Component.Value != null &&
                    cmd.Component.Value == _currentComponent &&
                    cmd.Arg != null)
                .ToArray())
            {
                int numVisibleArgs = GetNumVisibleArgs(command.Arg);
                if (numVisibleArgs > 0)
                {
                    source.Add(new CommandItem(command));
                }

                if (numVisibleArgs > _maxNumArgs)
                {
                    _maxNumArgs = numVisibleArgs;
                }
            }
            
            GridView.DataSource = source;
            return source.Any();
        }

        /// <summary>
        /// Gets the number of visible arguments.
        /// </summary>
        /// <param name="arg">
        /// The args array.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        private static int GetNumVisibleArgs(IEnumerable<Arg> arg)
        {
            return arg.Count(t => t != null && !t.hidden);
        }

        /// <summary>
        /// Returns true if the column should be visible.
        /// </summary>
        /// <param name="name">The column name.</param>
        /// <returns>True if the column should be visible.</returns>
        private bool IsColumnVisible(string name)
        {
            // Exe column?
            if (name.Contains("Exe") && !_showExeColumn)
            {
                return false;
            }

            // Value{0}?
            if (name.Contains("Value"))
            {
                char valueParameter = name[5];
                int column;
                if (int.TryParse(valueParameter.ToString(), out column) && _maxNumArgs <= column)
                {
                    return false;
                }
            }

            // Arg{0}?
            if (name.Contains("Arg"))
            {
                char indexOfArgument = name[3];
                int column;
                if (int.TryParse(indexOfArgument.ToString(), out column) && _maxNumArgs <= column)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if the value for the column and command item is valid.
        /// </summary>
        /// <param name="columnName">The column name.</param>
        /// <param name="value">The value of the cell.</param>
        /// <param name="item">The command item.</param>
        /// <returns>True if the value is valid.</returns>
        private bool IsValid(string columnName, object value, CommandItem item)
        {
            // For validation we only consider value cells
            if (!columnName.Contains("Value"))
            {
                return true;
            }

            // Columns which come out of range are readonly
            char valueParameter = columnName[5];
            int column;
            if (int.TryParse(valueParameter.ToString(), out column) && this._maxNumArgs <= column)
            {
                return false;
            }

            try
            {
                CurrentPecTarget.Validator.Validate(value.ToString(), item.Command.Arg[column].Item);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true if the cell is read only, i.e. columns out of range.
        /// </summary>
        /// <param name="columnName">The column name.</param>
        /// <param name="item">The command item.</param>
        /// <returns>True if the cell is read only.</returns>
        private static bool IsReadOnly(string columnName, CommandItem item)
        {
            // Value cell columns are readonly if too much columns
            if (!columnName.Contains("Value"))
            {
                return false;
            }

            char valueParameter = columnName[5];
            int column;
            if (!int.TryParse(valueParameter.ToString(), out column))
            {
                return false;
            }

            return item.Command.Arg.Length <= column;
        }

        /// <summary>
        /// Update thread safe, when the data grid was initialized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void DataGridViewGeneralConfigDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Replace textboxes with comboboxes and checkboxes
            foreach (DataGridViewRow row in _gridView.Rows)
            {
                ReplaceCells(row, ((CommandItem)row.DataBoundItem).Command);

                // Link value works with hex and decimal format
                if (row.Cells["Arg0"].Value.Equals("Link"))
                {
                    row.Cells["Value0"].ToolTipText = Resources.HintForDoubleClick;
                }

                // Make columns read only
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (IsReadOnly(cell.OwningColumn.Name, (CommandItem)cell.OwningRow.DataBoundItem))
                    {
                        cell.ReadOnly = true;
                    }
                }
            }

            // Hide and show columns
            foreach (DataGridViewColumn column in _gridView.Columns)
            {
                column.Visible = IsColumnVisible(column.Name);
            }

            // Enable auto size for columns to stretch when the view is too big
            for (int i = _gridView.Columns.Count - 1; i > 0; i--)
            {
                if (!_gridView.Columns[i].Visible)
                {
                    continue;
                }

                // On the last visible column make width of column autosized to fill empty space
                _gridView.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                break;
            }
        }

        /// <summary>
        /// Replaces the style of normal textboxes by checkboxes and comboboxes for arguments.
        /// </summary>
        /// <param name="row">The current datagrid row.</param>
        /// <param name="command">The current command.</param>
        private static void ReplaceCells(DataGridViewRow row, Command command)
        {
            if (command.Arg == null)
            {
                return;
            }

            int c = 0;

            foreach (Arg arg in command.Arg)
            {
                if (arg != null && arg.Item != null)
                {
                    switch (arg.Item.GetType().Name)
                    {
                        case "ArgEnumeration":
                            {
                                ArgEnumeration argEnumeration = (ArgEnumeration)arg.Item;

                                DataGridViewComboBoxCell combobox = new DataGridViewComboBoxCell() { AutoComplete = true };

                                combobox.Items.Clear();
                                foreach (ArgEnumerationEnum enumeration in argEnumeration.Enum)
                                {
                                    combobox.Items.Add(enumeration.Value);
                                }

                                row.Cells["Value" + c] = combobox;
                                break;
                            }

                        case "ArgBool":
                            {
                                DataGridViewCheckBoxCell checkBox = new DataGridViewCheckBoxCell();

                                row.Cells["Value" + c] = checkBox;
                                break;
                            }

                        case "ArgIP":
                            {
                                ArgIP argIp = (ArgIP)arg.Item;

                                string value = string.Format("{0}", row.Cells["Value" + c].Value);
                                if (value != argIp.Value.Value)
                                {
                                    row.Cells["Value" + c].Value = argIp.Value.Value;
                                }

                                break;
                            }
                    }

                    c++;
                }
            }
        }

        /// <summary>
        /// Update thread safe.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void DataGridViewGeneralConfigCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!IsLinkArgCell(e.ColumnIndex, e.RowIndex) || _gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
            {
                return;
            }

            uint link = uint.Parse(_gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
            LinkForm linkForm = new LinkForm(link) { Text = Resources.ActivateDeviceLinks };

            if (linkForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = linkForm.GetLink().ToString();
            _gridView.CancelEdit();
        }

        /// <summary>
        /// Update thread safe.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void DataGridViewGeneralConfigCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            if (!IsLinkArgCell(e.ColumnIndex, e.RowIndex))
            {
                return;
            }

            string value = e.Value as string;
            if (value == null)
            {
                return;
            }

            if (!value.StartsWith("0x"))
            {
                return;
            }

            value = value.Replace("0x", string.Empty);
            uint link = uint.Parse(value, NumberStyles.HexNumber);

            e.Value = link.ToString();
            e.ParsingApplied = true;
        }

        /// <summary>
        /// Update thread safe.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void DataGridViewGeneralConfigCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!IsLinkArgCell(e.ColumnIndex, e.RowIndex))
            {
                return;
            }

            string value = e.Value as string;
            if (value == null)
            {
                return;
            }

            uint link;
            if (value.StartsWith("0x"))
            {
                value = value.Replace("0x", string.Empty);
                link = Convert.ToUInt32(value, 16);
            }
            else
            {
                link = uint.Parse(value);
            }

            e.Value = "0x" + link.ToString("x");
            e.FormattingApplied = true;
        }

        /// <summary>
        /// Determines if a cell is a link arg cell.
        /// </summary>
        /// <param name="columnIndex">Number of column.</param>
        /// <param name="rowIndex">Number of row.</param>
        /// <returns>True when cell is a link arg cell, otherwise false.</returns>
        private bool IsLinkArgCell(int columnIndex, int rowIndex)
        {
            DataGridViewColumn cell = _gridView.Columns["Value0"];
            if (cell == null)
            {
                return false;
            }

            if (columnIndex != cell.Index || rowIndex < 0 || !_gridView["Arg0", rowIndex].Value.Equals("Link"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update thread safe, when the state of the cell changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void DataGridViewGeneralConfigCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // End editing on each click on column's check box cell.
            if (_gridView.CurrentCell is DataGridViewCheckBoxCell)
            {
                _gridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Update thread safe, when a cell is validated.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event.</param>
        private void DataGridViewGeneralConfigCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            CommandItem item = (CommandItem)_gridView[e.ColumnIndex, e.RowIndex].OwningRow.DataBoundItem;

            // readonly cells are not validated
            bool isReadOnly = IsReadOnly(_gridView[e.ColumnIndex, e.RowIndex].OwningColumn.Name, item);
            if (isReadOnly)
            {
                return;
            }

            // Hexadecimal print to Decimal representation and client set value is in 0x0000 format
            object value = GetValue(e.FormattedValue, e.ColumnIndex, e.RowIndex);

            bool isValid = IsValid(_gridView[e.ColumnIndex, e.RowIndex].OwningColumn.Name, value, item);
            e.Cancel = !isValid;
        }

        /// <summary>
        /// Gets the value of a cell.
        /// </summary>
        /// <param name="value">The value of a cell.</param>
        /// <param name="column">The column.</param>
        /// <param name="row">The row.</param>
        /// <returns>The value of a cell.</returns>
        private object GetValue(object value, int column, int row)
        {
            if (!IsLinkArgCell(column, row) || value == null)
            {
                return value;
            }

            string link = value.ToString();
            if (!link.StartsWith("0x"))
            {
                return value;
            }

            link = link.Replace("0x", string.Empty);
            uint parsed;
            return uint.TryParse(link, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out parsed) ? (object)parsed : null;
        }

        /// <summary>
        /// Specifies initial rows and columns for the data grid.
        /// </summary>
        private void InitializeGrid()
        {
            DataGridViewCellStyle dataGridViewCellStyleMain = new DataGridViewCellStyle { BackColor = SystemColors.ActiveBorder };
            
            DataGridViewCheckBoxColumn exeColumn = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn descriptionColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn arg0Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn value0Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn arg1Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn value1Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn arg2Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn value2Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn arg3Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn value3Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn arg4Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn value4Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn arg5Column = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn value5Column = new DataGridViewTextBoxColumn();

            _gridView.SuspendLayout();

            _gridView.AllowUserToAddRows = false;
            _gridView.AllowUserToDeleteRows = false;
            _gridView.AllowUserToResizeColumns = false;
            _gridView.AllowUserToResizeRows = false;
            _gridView.AutoGenerateColumns = false;
            _gridView.BackgroundColor = SystemColors.ActiveBorder;
            _gridView.BorderStyle = BorderStyle.None;
            _gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _gridView.Columns.AddRange(new DataGridViewColumn[]{
            exeColumn,
            descriptionColumn,
            arg0Column,
            value0Column,
            arg1Column,
            value1Column,
            arg2Column,
            value2Column,
            arg3Column,
            value3Column,
            arg4Column,
            value4Column,
            arg5Column,
            value5Column});
            _gridView.Dock = DockStyle.Fill;
            _gridView.RowHeadersVisible = false;
            _gridView.SelectionMode = DataGridViewSelectionMode.CellSelect;

            exeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            exeColumn.DataPropertyName = "Exe";
            exeColumn.HeaderText = Resources.ExeHeader;
            exeColumn.Name = "Exe";
            exeColumn.Resizable = DataGridViewTriState.True;
            exeColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            exeColumn.Width = 50;

            descriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            descriptionColumn.DataPropertyName = "Description";
            descriptionColumn.DefaultCellStyle = dataGridViewCellStyleMain;
            descriptionColumn.HeaderText = Resources.DescriptionHeader;
            descriptionColumn.Name = "Description";
            descriptionColumn.ReadOnly = true;
            descriptionColumn.Width = 85;

            arg0Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            arg0Column.DataPropertyName = "Arg0";
            arg0Column.DefaultCellStyle = dataGridViewCellStyleMain;
            arg0Column.HeaderText = Resources.Arg0Header;
            arg0Column.Name = "Arg0";
            arg0Column.ReadOnly = true;
            arg0Column.Width = 54;

            value0Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            value0Column.DataPropertyName = "Value0";
            value0Column.HeaderText = Resources.Value0Header;
            value0Column.Name = "Value0";
            value0Column.Width = 65;

            arg1Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            arg1Column.DataPropertyName = "Arg1";
            arg1Column.DefaultCellStyle = dataGridViewCellStyleMain;
            arg1Column.HeaderText = Resources.Arg1Header;
            arg1Column.Name = "Arg1";
            arg1Column.ReadOnly = true;
            arg1Column.Width = 54;

            value1Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            value1Column.DataPropertyName = "Value1";
            value1Column.HeaderText = Resources.Value1Header;
            value1Column.Name = "Value1";
            value1Column.Width = 65;

            arg2Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            arg2Column.DataPropertyName = "Arg2";
            arg2Column.DefaultCellStyle = dataGridViewCellStyleMain;
            arg2Column.HeaderText = Resources.Arg2Header;
            arg2Column.Name = "Arg2";
            arg2Column.ReadOnly = true;
            arg2Column.Width = 54;

            value2Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            value2Column.DataPropertyName = "Value2";
            value2Column.HeaderText = Resources.Value2Header;
            value2Column.Name = "Value2";
            value2Column.Width = 65;

            arg3Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            arg3Column.DataPropertyName = "Arg3";
            arg3Column.DefaultCellStyle = dataGridViewCellStyleMain;
            arg3Column.HeaderText = Resources.Arg3Header;
            arg3Column.Name = "Arg3";
            arg3Column.ReadOnly = true;
            arg3Column.Width = 54;

            value3Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            value3Column.DataPropertyName = "Value3";
            value3Column.HeaderText = Resources.Value3Header;
            value3Column.Name = "Value3";
            value3Column.Width = 65;

            arg4Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            arg4Column.DataPropertyName = "Arg4";
            arg4Column.DefaultCellStyle = dataGridViewCellStyleMain;
            arg4Column.HeaderText = Resources.Arg4Header;
            arg4Column.Name = "Arg4";
            arg4Column.ReadOnly = true;
            arg4Column.Width = 54;

            value4Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            value4Column.DataPropertyName = "Value4";
            value4Column.HeaderText = Resources.Value4Header;
            value4Column.Name = "Value4";
            value4Column.Width = 65;

            arg5Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            arg5Column.DataPropertyName = "Arg5";
            arg5Column.DefaultCellStyle = dataGridViewCellStyleMain;
            arg5Column.HeaderText = Resources.Arg5Header;
            arg5Column.Name = "Arg5";
            arg5Column.ReadOnly = true;
            arg5Column.Width = 54;

            value5Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            value5Column.DataPropertyName = "Value5";
            value5Column.HeaderText = Resources.Value5Header;
            value5Column.Name = "Value5";
            value5Column.Width = 65;
            
            _gridView.ResumeLayout(false);
        }
    }
}
