/*
 * Builds the controller configuration tab, where three grids show network address settings,
 * general system settings and switchable components for a target device, each grid driven by its
 * own presenter. The constructor first builds the designer layout, then adds columns to the IP and
 * components grids, and only then hands each grid to its presenter. Update passes the selected
 * target to all three presenters in turn. Ticking a component checkbox is committed at once, so
 * the value-changed handler can pass the bound row to the components presenter, which can in turn
 * raise a refresh request that redraws the view.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Win.UI.Modules.Configurator.Controls;
using RENLEZA.Win.UI.Modules.Configurator.Profiles;
using PECConfigurator.BL.Core.Target;

namespace RENLEZA.Win.UI.Modules.Configurator.TabPageUserControl
    {
    internal partial class ControllerConfigUserControl : BaseTabPageUserControl
        {
        /// <summary>
        /// Created once in the constructor and never replaced; besides Update, this presenter
        /// receives checkbox changes and raises refresh requests.
        /// </summary>
        private readonly ComponentsGridViewPresenter _componentsGridPresenter;
        private readonly CommandsGridViewPresenter _generalConfigGridPresenter;
        private readonly IpConfigGridViewPresenter _ipConfigGridViewPresenter;

        public ControllerConfigUserControl(IPecToolProfile profile)
            {
            // InitializeComponent must run first because it creates ipGrid, generalGrid and
            // _componentsGrid; without it the column setup and presenter constructors below would
            // receive null grids.
            InitializeComponent();
            InitializeComponentsGrid();
            InitializeIpConfigGrid();

            _ipConfigGridViewPresenter = new IpConfigGridViewPresenter(ipGrid);
            // Unlike the other two grids, generalGrid gets no columns set up in this class.
            _generalConfigGridPresenter = new CommandsGridViewPresenter(generalGrid, profile, false);
            _componentsGridPresenter = new ComponentsGridViewPresenter(_componentsGrid, profile);
            _componentsGridPresenter.OnRefreshRequested += ComponentsGridPresenterOnRefreshRequested;
            // Without this handler a checkbox click only marks the cell dirty, and
            // CellValueChanged would not fire until the user leaves the cell.
            _componentsGrid.CurrentCellDirtyStateChanged += DataGridViewComponentConfigCurrentCellDirtyStateChanged;
            }

        private void DataGridViewComponentConfigCurrentCellDirtyStateChanged(object sender, EventArgs e)
            {
            // Only checkbox cells are committed immediately; text cells keep the normal behaviour
            // and commit when editing ends.
            if (_componentsGrid.CurrentCell is DataGridViewCheckBoxCell)
                {
                _componentsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }

        private void InitializeIpConfigGrid()
            {
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn ipColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn netmaskColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn mACDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            // Layout is suspended while the columns are configured; ResumeLayout(false) at the end
            // resumes it without forcing an immediate layout pass.
            ipGrid.SuspendLayout();
            // 
            // ipGrid
            // 
            ipGrid.AllowUserToAddRows = false;
            ipGrid.AllowUserToDeleteRows = false;
            ipGrid.AllowUserToResizeColumns = false;
            ipGrid.AllowUserToResizeRows = false;
            // With AutoGenerateColumns off, only the four columns added here appear, each matched
            // to a bound item's property through its DataPropertyName.
            ipGrid.AutoGenerateColumns = false;
            ipGrid.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            ipGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ipGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ipGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            descriptionDataGridViewTextBoxColumn,
            ipColumn,
            netmaskColumn,
            mACDataGridViewTextBoxColumn});
            ipGrid.MultiSelect = false;
            ipGrid.RowHeadersVisible = false;
            ipGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // Description
            //                        
            descriptionDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            descriptionDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            descriptionDataGridViewTextBoxColumn.HeaderText = "Description";
            descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            descriptionDataGridViewTextBoxColumn.Width = 85;
            // 
            // Ip
            // 
            ipColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            ipColumn.DataPropertyName = "Ip";
            ipColumn.HeaderText = "Ip";
            ipColumn.MinimumWidth = 100;
            ipColumn.Name = "ipColumn";
            // 
            // Netmask
            // 
            netmaskColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            netmaskColumn.DataPropertyName = "Netmask";
            netmaskColumn.HeaderText = "Netmask";
            netmaskColumn.MinimumWidth = 100;
            netmaskColumn.Name = "netmaskColumn";
            // 
            // MAC
            // 
            mACDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            mACDataGridViewTextBoxColumn.DataPropertyName = "MAC";
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ActiveBorder;
            mACDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            mACDataGridViewTextBoxColumn.HeaderText = "MAC";
            mACDataGridViewTextBoxColumn.Name = "mACDataGridViewTextBoxColumn";
            mACDataGridViewTextBoxColumn.ReadOnly = true;
            ipGrid.ResumeLayout(false);
            }

        private void InitializeComponentsGrid()
            {
            // This single style instance is shared by the name and description columns, so a
            // change to it affects both.
            DataGridViewCellStyle readOnlyStyle = new DataGridViewCellStyle() { BackColor = System.Drawing.SystemColors.ActiveBorder };
            DataGridViewCheckBoxColumn enableColumn = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            _componentsGrid.SuspendLayout();
            // 
            // _componentsGrid
            // 
            _componentsGrid.AllowUserToAddRows = false;
            _componentsGrid.AllowUserToDeleteRows = false;
            _componentsGrid.AllowUserToResizeColumns = false;
            _componentsGrid.AllowUserToResizeRows = false;
            _componentsGrid.AutoGenerateColumns = false;
            _componentsGrid.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            _componentsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;

            _componentsGrid.MultiSelect = false;
            _componentsGrid.RowHeadersVisible = false;
            _componentsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // enableColumn
            //
            enableColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            enableColumn.DataPropertyName = "Enable";
            enableColumn.HeaderText = Properties.Resources.EnableHeader;
            enableColumn.MinimumWidth = 50;
            enableColumn.Resizable = DataGridViewTriState.False;
            enableColumn.Width = 50;
            _componentsGrid.Columns.Add(enableColumn);
            // 
            // nameDataGridViewTextBoxColumn
            //
            nameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            nameDataGridViewTextBoxColumn.DataPropertyName = "ComponentName";
            nameDataGridViewTextBoxColumn.DefaultCellStyle = readOnlyStyle;
            nameDataGridViewTextBoxColumn.HeaderText = Properties.Resources.ComponentHeader;
            nameDataGridViewTextBoxColumn.MinimumWidth = 100;
            nameDataGridViewTextBoxColumn.ReadOnly = true;
            _componentsGrid.Columns.Add(nameDataGridViewTextBoxColumn);
            // 
            // descriptionDataGridViewTextBoxColumn
            //
            descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            descriptionDataGridViewTextBoxColumn.DefaultCellStyle = readOnlyStyle;
            descriptionDataGridViewTextBoxColumn.HeaderText = Properties.Resources.DescriptionHeader;
            descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            descriptionDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            _componentsGrid.Columns.Add(descriptionDataGridViewTextBoxColumn);
            _componentsGrid.ResumeLayout(false);
            }

        /// <summary>
        /// Raised by the components presenter; the request is simply forwarded to RefreshView.
        /// </summary>
        private void ComponentsGridPresenterOnRefreshRequested(object sender, EventArgs e)
            {
            RefreshView();
            }

        protected override void OnLoad(EventArgs e)
            {
            base.OnLoad(e);
            // Subscribed on load rather than in the constructor, so cell value changes raised
            // before the control first loads are not passed to the presenter.
            _componentsGrid.CellValueChanged += ComponentConfigCellValueChanged;
            }

        private void ComponentConfigCellValueChanged(object sender, DataGridViewCellEventArgs e)
            {
            var currentCell = _componentsGrid.CurrentCell;

            // The CurrentCell check filters out edits in other columns; the row itself is then
            // located from the event's column and row indices, not from CurrentCell.
            if (currentCell is DataGridViewCheckBoxCell)
                {
                // Rows must be bound to ComponentConfiguration objects, since this direct cast
                // throws InvalidCastException for any other bound item type.
                var selectedComponentConfigRow = (ComponentConfiguration)_componentsGrid[e.ColumnIndex, e.RowIndex].OwningRow.DataBoundItem;
                _componentsGridPresenter.ValueChanged(selectedComponentConfigRow);
                }
            }

        public override bool Update(IPecTarget pecTarget)
            {
            // All three presenters are updated in this order, but only the components presenter's
            // result is returned; the general grid receives the target wrapped together with the
            // "SYS" key.
            _ipConfigGridViewPresenter.Update(pecTarget);
            _generalConfigGridPresenter.Update(new SetupDataTableArg(pecTarget, "SYS"));
            return _componentsGridPresenter.Update(pecTarget);
            }
        }
    }
