/*
 * Lists and edits the FPGA load commands of one component, taken from the raw FPGA configuration
 * of an open PEC target. The component is FPGA_PM, FPGA_IO or FPGA_REMOTE, chosen from the
 * FpgaTargetType. SetupDataTable adds one row per visible matching command and records each row
 * with its Command in CommandsByDataRow. SetFileColumns fills description, version and on-flash
 * state by matching file names against the configuration's file list. Table edits flow back
 * through DataTableColumnChanged into those Command objects, and the target's validator checks the
 * Link and Not rebootable values. Cell event handlers show those values in hex, offer a LinkForm
 * dialog on double-click and, for PM, keep a single row enabled.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using RENLEZA.Win.UI.Common.GridView;
using PECConfigurator.BL.Core.Target;
using PECConfigurator.BL.TargetConfiguration;
using PECConfigurator.BL.TargetConfigurationElements;
using PECConfigurator.BL.Validation;

#endregion

namespace RENLEZA.Win.UI.Modules.Configurator
{
    internal class FpgaFilesDataGridView : AbstractDataGridView<IPecTarget>
    {
        #region Public Members

        /// <summary>
        /// Maps each table row to the Command it was built from. DataTableColumnChanged and
        /// Validate look rows up here, so every row added to the table must also be added to this
        /// map. ResetDataTable clears the map together with the table.
        /// </summary>
        public IDictionary<DataRow, Command> CommandsByDataRow
        {
            get { return _commandsByDataRow; }
        }

        #endregion

        #region Private Members

        private readonly Dictionary<DataRow, Command> _commandsByDataRow =
            new Dictionary<DataRow, Command>();

        /// <summary>
        /// A command appears in the grid only if its component value equals this text. If the
        /// FpgaTargetType matches no case, this stays null and no command matches, because commands
        /// with a null component value are skipped.
        /// </summary>
        private readonly string _component;
        private readonly bool _showLinkColumn;
        private readonly bool _showNotRebootableColumn;
        /// <summary>
        /// When true, checking Enable on one row unchecks it on every other row. Only the PM type
        /// sets it.
        /// </summary>
        private readonly bool _onlyOneRowEnabled;
        private IPecTarget _currentPecTarget;

        #endregion

        #region Constructor / destructor

        public FpgaFilesDataGridView(DataGridView gridView, FpgaTargetType fpgaTargetType)
            : base(gridView)
        {
            // These defaults remain for any FpgaTargetType not handled by the switch below.
            _currentPecTarget = null;
            _onlyOneRowEnabled = false;
            _showNotRebootableColumn = false;
            _component = null;
            _showLinkColumn = false;
            switch (fpgaTargetType)
            {
                // PM hides the Link and Not rebootable columns and allows one enabled row at a
                // time.
                case FpgaTargetType.PM:
                    _showLinkColumn = false;
                    _showNotRebootableColumn = false;
                    _component = "FPGA_PM";
                    _onlyOneRowEnabled = true;
                    break;
                // IO shows both the Link and the Not rebootable columns.
                case FpgaTargetType.IO:
                    _showLinkColumn = true;
                    _showNotRebootableColumn = true;
                    _component = "FPGA_IO";
                    _onlyOneRowEnabled = false;
                    break;
                // Remote shows the Link column only.
                case FpgaTargetType.Remote:
                    _showLinkColumn = true;
                    _showNotRebootableColumn = false;
                    _component = "FPGA_REMOTE";
                    _onlyOneRowEnabled = false;
                    break;
            }

            // Subscribe events
            GridView.CellContentClick += GridViewCellContentClick;
            // Double-clicking content goes through the same handler as a single click, so the
            // single-enabled rule also holds for quick repeated clicks.
            GridView.CellContentDoubleClick += GridViewCellContentClick;
            GridView.CellDoubleClick += GridViewCellDoubleClick;
            GridView.CellFormatting += GridViewCellFormatting;
            GridView.CellParsing += GridViewCellParsing;
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Returns true only when at least one command matched. A target without matching commands
        /// gets columns but no rows, and SetupGridView then hides the grid.
        /// </summary>
        protected override bool SetupDataTable(IPecTarget obj)
        {
            bool retVal = false;

            _currentPecTarget = obj;

            // Setup the data table
            AddColumnToDataTable("Enable", typeof(bool));
            AddColumnToDataTable("Description", typeof(string));
            AddColumnToDataTable("Version", typeof(string));
            AddColumnToDataTable("File", typeof(string));
            AddColumnToDataTable("On flash", typeof(string));
            AddColumnToDataTable("Link", typeof(string));
            AddColumnToDataTable("Not rebootable", typeof(string));

            // Check if we have a valid configuration, else exit
            if (_currentPecTarget == null || !_currentPecTarget.IsOpen || _currentPecTarget.Configuration == null)
                return false;

            // FpgaConfiguration must implement IRawConfigurationContainer, or this cast throws
            // InvalidCastException.
            var rawConfiguration =
                ((IRawConfigurationContainer) (_currentPecTarget.Configuration.FpgaConfiguration)).RawConfiguration;
            if (rawConfiguration == null || rawConfiguration.Commands == null)
                return false;

            // Search for commands which use the component of this grid view
            foreach (Command cmd in rawConfiguration.Commands.Command)
            {
                // Hidden commands and commands of other components are skipped, so the rows follow
                // the order of the matching commands in the configuration.
                if (cmd == null || cmd.hidden || cmd.Component == null || cmd.Component.Value == null ||
                    cmd.Component.Value != _component)
                    continue;

                retVal = true;
                DataRow dr = NewRowDataTable();
                // Enable mirrors Execute.Value. An edit to this cell is written back in
                // DataTableColumnChanged.
                dr["Enable"] = cmd.Execute.Value;

                // Fill in data
                if (cmd.Arg != null && cmd.Arg.Length > 0)
                {
                    ArgString argString;
                    if (cmd.Arg[0] != null)
                    {
                        argString = cmd.Arg[0].Item as ArgString;
                        if (argString != null && argString.Value != null && argString.Value.Value != null)
                            dr["File"] = Path.GetFileName(argString.Value.Value);
                    }

                    if (cmd.Arg.Length > 1 && cmd.Arg[1] != null)
                    {
                        ArgInt argInt = cmd.Arg[1].Item as ArgInt;
                        if (argInt != null && argInt.Value != null)
                            dr["Link"] = argInt.Value.Value.ToString();
                    }
                    if (cmd.Arg.Length > 2 && cmd.Arg[2] != null)
                    {
                        ArgInt argInt = cmd.Arg[2].Item as ArgInt;
                        if (argInt != null && argInt.Value != null)
                            dr["Not rebootable"] = argInt.Value.Value.ToString();
                    }
                }

                // This call must come after the File cell is set above, because the lookup matches
                // on it.
                SetFileColumns(dr, _currentPecTarget);

                AddRowToDataTable(dr);
                // Each DataRow is a new object, so Add never meets a duplicate key here.
                CommandsByDataRow.Add(dr, cmd);
            }

            return retVal;
        }

        /// <summary>
        /// Clearing the map with the table keeps lookups from finding rows left over from a
        /// previous target.
        /// </summary>
        protected override void ResetDataTable()
        {
            base.ResetDataTable();
            CommandsByDataRow.Clear();
        }

        /// <summary>
        /// Walks the configuration's file entries and stops at the first entry whose target file
        /// name equals the row's File cell. On a match it copies the FPGA header description and
        /// version, when a header exists, and the on-target flag.
        /// </summary>
        private static void SetFileColumns(DataRow dr, IPecTarget pecTarget)
        {
            if (pecTarget == null || pecTarget.Configuration == null ||
                pecTarget.Configuration.FpgaConfiguration.Files == null)
                return;

            bool fileFound = false;
            for (int i = 0;
                 i < pecTarget.Configuration.FpgaConfiguration.Files.Count && !fileFound;
                 i++)
            {
                FileEntry fileEntry = pecTarget.Configuration.FpgaConfiguration.Files.Values[i];
                // Only names are compared, so two entries with the same file name in different
                // folders both match, and the first one found wins.
                if (dr["File"].ToString() == Path.GetFileName(fileEntry.FileTarget))
                {
                    if (fileEntry.FpgaHeader != null)
                    {
                        dr["Description"] = fileEntry.FpgaHeader.Description;
                        dr["Version"] = fileEntry.FpgaHeader.Version;
                    }
                    // The flag is stored as "True" or "False" text because the column holds
                    // strings.
                    dr["On flash"] = fileEntry.ExistsOnTarget.ToString();
                    fileFound = true;
                }
            }

            // File was not found, set empty descriptions
            if (!fileFound)
            {
                // When no entry matches, description and version are cleared and the on-flash cell
                // reads "False".
                dr["Description"] = null;
                dr["Version"] = null;
                dr["On flash"] = false.ToString();
            }
        }

        /// <summary>
        /// Hides the grid when there are no rows. Otherwise it sets the optional columns'
        /// visibility and locks the four informational columns with the read-only style. It then
        /// adds tooltips and sizes the columns.
        /// </summary>
        protected override void SetupGridView()
        {
            if (GetNumDataTableRows() == 0)
            {
                GridView.Visible = false;
                return;
            }

            GridView.Visible = true;
            GridView.Columns["Link"].Visible = _showLinkColumn;
            GridView.Columns["Not rebootable"].Visible = _showNotRebootableColumn;
            GridView.Columns["File"].ReadOnly = true;
            GridView.Columns["File"].DefaultCellStyle = CellStyleReadOnly;
            GridView.Columns["Description"].ReadOnly = true;
            GridView.Columns["Description"].DefaultCellStyle = CellStyleReadOnly;
            GridView.Columns["Version"].ReadOnly = true;
            GridView.Columns["Version"].DefaultCellStyle = CellStyleReadOnly;
            GridView.Columns["On flash"].ReadOnly = true;
            GridView.Columns["On flash"].DefaultCellStyle = CellStyleReadOnly;
            FormatLinkColumn();

            // Set column width automatically
            GridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            GridView.AutoResizeColumn(GridView.Columns["Enable"].Index,
                                      DataGridViewAutoSizeColumnMode.AllCells);
            GridView.AutoResizeColumn(GridView.Columns["Description"].Index,
                                      DataGridViewAutoSizeColumnMode.AllCells);
            GridView.AutoResizeColumn(GridView.Columns["File"].Index,
                                      DataGridViewAutoSizeColumnMode.AllCells);
            GridView.AutoResizeColumn(GridView.Columns["Version"].Index,
                                      DataGridViewAutoSizeColumnMode.AllCells);
            // This branch picks the last visible column to take the Fill width. Not rebootable is
            // chosen when it is shown, then Link when it is shown, otherwise On flash. The column
            // just before it is fitted to content.
            if (_showNotRebootableColumn)
            {
                if (_showLinkColumn)
                {
                    GridView.AutoResizeColumn(GridView.Columns["Link"].Index,
                                              DataGridViewAutoSizeColumnMode.AllCells);
                    GridView.Columns["Not rebootable"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    GridView.AutoResizeColumn(GridView.Columns["On flash"].Index,
                                              DataGridViewAutoSizeColumnMode.AllCells);
                    GridView.Columns["Not rebootable"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
            else
            {
                if (_showLinkColumn)
                {
                    GridView.AutoResizeColumn(GridView.Columns["On flash"].Index,
                                              DataGridViewAutoSizeColumnMode.AllCells);
                    GridView.Columns["Link"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    GridView.Columns["On flash"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
        }

        /// <summary>
        /// Finds the Command of the changed row. An Enable change is written to Execute.Value and
        /// committed at once. A Link or Not rebootable change is passed to the target's validator
        /// together with the matching argument item, and then accepted or rolled back.
        /// </summary>
        protected override void DataTableColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Get command for row
            DataRow row = e.Row;
            // The row must come from SetupDataTable; an unmapped row makes this indexer throw
            // KeyNotFoundException.
            Command command = CommandsByDataRow[row];

            // Validate new data
            switch (e.Column.ColumnName)
            {
                case "Enable":
                    command.Execute.Value = (bool) e.ProposedValue;
                    DataTable.AcceptChanges();
                    break;

                case "Link":
                    object objLink = command.Arg[1].Item;
                    // Uses the target stored by SetupDataTable, so setup must have run with a
                    // non-null target before any edit reaches here.
                    ValidateDataTableValue(_currentPecTarget.Validator, e.ProposedValue, objLink);
                    break;

                case "Not rebootable":
                    object objRebootFlag = command.Arg[2].Item;
                    ValidateDataTableValue(_currentPecTarget.Validator, e.ProposedValue, objRebootFlag);
                    break;
            }
        }
        /// <summary>
        /// On success, all pending table changes are accepted. On any exception, the error is
        /// raised through GridViewDataError and RejectChanges rolls the table back to its last
        /// accepted values.
        /// </summary>
        private void ValidateDataTableValue(IValidator validator, object dataTableValue, object obj)
        {
            try
            {
                validator.Validate(dataTableValue.ToString(), obj);
                DataTable.AcceptChanges();
            }
            catch (Exception exception)
            {
                // The error is reported at GridView.CurrentCell, which assumes the edit came from
                // the grid's current cell.
                GridViewDataError(GridView, new DataGridViewDataErrorEventArgs(exception,
                                                                               GridView.CurrentCell.ColumnIndex,
                                                                               GridView.CurrentCell.RowIndex,
                                                                               DataGridViewDataErrorContexts.
                                                                                   CurrentCellChange));
                DataTable.RejectChanges();
            }
        }

        /// <summary>
        /// Rechecks the Link and Not rebootable values of every row with the given target's
        /// validator. A row is checked only when its command has enough arguments. Each failure
        /// appends a line to errorString and makes the result false, but checking continues so that
        /// all errors are collected.
        /// </summary>
        public bool Validate(IPecTarget pecTarget, ref string errorString)
        {
            bool retVal = true;

            // Iterate through all columns
            foreach (DataColumn column in DataTable.Columns)
            {
                String columnName = column.ColumnName;
                if (columnName.Equals("Link"))
                {
                    // Iterate through all rows
                    foreach (DataRow row in DataTable.Rows)
                    {
                        // Get command for row
                        Command command = CommandsByDataRow[row];

                        if (command.Arg != null && command.Arg.Length > 1)
                        {
                            object objLink = command.Arg[1].Item;
                            if (!ValidateValue(pecTarget.Validator, row[column], command.Component.Value, column.ColumnName, command.Descr.Value, objLink, ref errorString))
                                retVal = false;
                        }
                    }
                }
                if (columnName.Equals("Not rebootable"))
                {
                    // Iterate through all rows
                    foreach (DataRow row in DataTable.Rows)
                    {
                        // Get command for row
                        Command command = CommandsByDataRow[row];

                        if (command.Arg != null && command.Arg.Length > 2)
                        {
                            object objLink = command.Arg[2].Item;
                            if (!ValidateValue(pecTarget.Validator, row[column], command.Component.Value, column.ColumnName, command.Descr.Value, objLink, ref errorString))
                                retVal = false;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns true when the validator accepts the value's text. Any exception is turned into
        /// false plus an appended message line.
        /// </summary>
        private bool ValidateValue(IValidator validator, object value, string component, string columnDescription, string rowDescription, object obj, ref string errorMessage)
        {
            try
            {
                validator.Validate(value.ToString(), obj);
                return true;
            }
            catch (Exception exception)
            {
                // For example, a rejected Link value on an FPGA_IO command described as X appends
                // a new line reading "Component: FPGA_IO, Row: X, Column: Link: " followed by the
                // exception message.
                errorMessage += "\nComponent: " + component + ", Row: " + rowDescription + ", Column: " +
                                columnDescription + ": " + exception.Message;
                return false;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Applies only when _onlyOneRowEnabled is set. Header clicks (row index -1) and clicks in
        /// other columns are ignored. Every row's Enable is cleared and the clicked one is set to
        /// true, so clicking the only enabled row leaves it enabled.
        /// </summary>
        private void GridViewCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!_onlyOneRowEnabled)
                return;
            // Only one row of the FPGA_PM gridview may be enabled
            if (e.ColumnIndex != GridView.Columns["Enable"].Index || e.RowIndex < 0)
                return;

            foreach (DataGridViewRow row in GridView.Rows)
            {
                row.Cells["Enable"].Value = false;
            }
            GridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;
        }

        /// <summary>
        /// Opens LinkForm with the cell's stored value and writes the dialog's result back as a
        /// decimal string. Cells whose value is not a string are ignored.
        /// </summary>
        private void GridViewCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex != GridView.Columns["Link"].Index
                 && e.ColumnIndex != GridView.Columns["Not rebootable"].Index
                ) || e.RowIndex < 0)
                return;

            string value = GridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
            if (value == null)
                return;
            // Cell.Value holds the stored decimal text, not the hex display, so a decimal parse is
            // used here.
            uint current = uint.Parse(value);

            using (var form = new LinkForm(current))
            {
                // Display the link form
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Determine new value
                    GridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = form.GetLink().ToString();
                }
            }
        }

        /// <summary>
        /// Turns typed hex into the stored decimal text. For example, "0x1F" becomes "1F", then 31,
        /// and "31" is stored. Text without the "0x" prefix is left for the grid to store as typed.
        /// </summary>
        private void GridViewCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            if ((e.ColumnIndex != GridView.Columns["Link"].Index
                && e.ColumnIndex != GridView.Columns["Not rebootable"].Index)
                )
                return;

            var value = e.Value as string;

            if (value == null)
                return;

            if (!value.StartsWith("0x"))
                return;

            value = value.Replace("0x", "");
            uint intValue = uint.Parse(value, NumberStyles.HexNumber);

            e.Value = intValue.ToString();
            e.ParsingApplied = true;
        }

        /// <summary>
        /// Displays stored values as lowercase hex. For example, "31" is shown as "0x1f". A value
        /// stored with a "0x" prefix is also normalised, so "0x1F" is shown as "0x1f".
        /// </summary>
        private void GridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if ((e.ColumnIndex != GridView.Columns["Link"].Index
                && e.ColumnIndex != GridView.Columns["Not rebootable"].Index)
                )
                return;

            var value = e.Value as string;

            if (value == null)
                return;
            uint intValue;
            if (value.StartsWith("0x"))
            {
                value = value.Replace("0x", "");
                intValue = Convert.ToUInt32(value, 16);
            }
            else
            {
                intValue = uint.Parse(value);
            }

            e.Value = "0x" + intValue.ToString("x");
            e.FormattingApplied = true;
        }

        /// <summary>
        /// Adds a tooltip to both numeric cells of each row, pointing to the double-click dialog.
        /// It runs from SetupGridView after the rows exist.
        /// </summary>
        private void FormatLinkColumn()
        {
            foreach (DataGridViewRow row in GridView.Rows)
            {
                row.Cells["Link"].ToolTipText = "Hint: Double click cell for assistance";
                row.Cells["Not rebootable"].ToolTipText = "Hint: Double click cell for assistance";
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Removes the same five handlers the constructor added, so the grid control keeps no
        /// reference to this instance, before the base class disposes.
        /// </summary>
        public override void Dispose()
        {
            // Unsubscribe event
            GridView.CellContentClick -= GridViewCellContentClick;
            GridView.CellContentDoubleClick -= GridViewCellContentClick;
            GridView.CellDoubleClick -= GridViewCellDoubleClick;
            GridView.CellFormatting -= GridViewCellFormatting;
            GridView.CellParsing -= GridViewCellParsing;

            base.Dispose();
        }

        #endregion
    }
}
