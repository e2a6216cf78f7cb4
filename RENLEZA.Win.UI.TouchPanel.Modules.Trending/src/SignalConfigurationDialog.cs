/*
 * Lets the user edit one signal's configuration: its displayed name and which of its bits are
 * visible. The public constructor builds the controls and loads the signal's bits into a sortable
 * list. OnLoad binds that list to the grid and puts the current displayed name into the text box.
 * OnClosing refuses a non-cancel close while no bit is visible. Callers read BitConfigurations and
 * DisplayedName afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENLEZA.Framework.Plugins.ComponentModel;
using RENLEZA.Win.UI;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Modules.Trending;
using RENLEZA.Win.UI.Modules.Trending.Configuration.Xml;
using RENLEZA.Win.UI.TouchPanel.Controls;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending.Properties;
using Infragistics.Win.UltraWinEditors;


namespace RENLEZA.Win.UI.TouchPanel.Modules.Trending
{
    /// <summary>
    /// Edits go straight into the bound list, and the dialog never writes back to the
    /// XSignalConfiguration, so the caller must apply BitConfigurations and DisplayedName itself.
    /// Those values change while the user works, whether they end with OK or Cancel, so callers
    /// should check DialogResult first. The constructor must run before OnLoad, since OnLoad and
    /// the reset button read the stored configuration. Pressing OK closes the dialog through the
    /// button's DialogResult, which routes through OnClosing and its visible-bit check.
    /// </summary>
    internal class SignalConfigurationDialog : CTDialog
    {
        #region Variables

        /// <summary>
        /// Grid edits, such as ticking Visible, land on the items of this list, which
        /// BitConfigurations returns.
        /// </summary>
        private readonly SortableBindingList<ITrendingBit> _list = new SortableBindingList<ITrendingBit>();

        /// <summary>
        /// Read-only source: OnLoad takes its DisplayedName, and the reset button takes its
        /// Descriptor.Name.
        /// </summary>
        private readonly XSignalConfiguration _signalConfiguration;

        /// <summary>
        /// Owns the binding source, so Dispose releases it along with the dialog.
        /// </summary>
        private IContainer components;
        private Label label1;
        private Button btnOk;
        private Button btnCancel;
        private CustomDataGridView _dataGridView;
        private BindingSource _bindingSource;
        private DataGridViewTextBoxColumn indexDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn visibleDataGridViewCheckBoxColumn;
        private PanelTextBox displayedSignalNameTextBox;

        #endregion


        #region Constructors

        /// <summary>
        /// Only builds the controls; the public constructor chains here so the controls exist
        /// before its fields are set.
        /// </summary>
        private SignalConfigurationDialog()
        {
            InitializeComponent();
        }

        /// <exception cref="System.ArgumentNullException"></exception>
        public SignalConfigurationDialog(XSignalConfiguration signalConfiguration) : this()
        {
            if (signalConfiguration == null) throw new ArgumentNullException("signalConfiguration");

            _signalConfiguration = signalConfiguration;
            // The bits are appended in the configuration's order, which is the grid's first row
            // order.
            _list.AddRange(signalConfiguration.BitConfigurations);
        }

        #endregion


        #region Properties

        public IList<ITrendingBit> BitConfigurations
        {
            get
            {
                // Returns the bound list itself, not a snapshot, so it shows the current grid
                // edits.
                return _list;
            }
        }

        public string DisplayedName
        {
            get
            {
                // Read live from the text box, so it holds any typed text, even after Cancel.
                return displayedSignalNameTextBox.Text;
            }
        }

        #endregion


        #region Methods

        protected override void OnLoad(EventArgs e)
        {
            // Replaces the typeof(ITrendingBit) schema source set in InitializeComponent, so the
            // grid rows become the list's bits.
            _bindingSource.DataSource = _list;

            // The name is filled here rather than in the constructor, so every load shows the
            // configuration's current name.
            displayedSignalNameTextBox.Text = _signalConfiguration.DisplayedName;

            // Called after binding, so Load handlers see a populated grid and name.
            base.OnLoad(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancel always closes. Otherwise at least one bit must be visible: with three bits
            // all unticked, OK shows the message and the dialog stays open.
            if (DialogResult == DialogResult.Cancel || _list.Any(bit => bit.Visible)) { base.OnClosing(e); return; }

            // With the dialog as owner, the message stays in front of it.
            MessageBox.Show(this, Resources.SelectAtLestOneBitToSaveChanges, "Bit selection.");

            // Keeps the dialog open so the user can tick a bit and press OK again.
            e.Cancel = true;

            // Still called, so Closing handlers run and see Cancel set to true.
            base.OnClosing(e);
        }

        /// <summary>
        /// Wired to the text box's ResetButtonClicked event in InitializeComponent.
        /// </summary>
        private void DisplayedSignalNameTextBoxResetButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            // Restores the descriptor's name and discards any typed text.
            displayedSignalNameTextBox.Text = _signalConfiguration.Descriptor.Name;
        }

        protected override void Dispose(bool disposing)
        {
            // With disposing false, the finalizer path skips the managed components.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Designer

        /// <summary>
        /// AutoGenerateColumns is false, so only the Index, Name and Visible columns show. AllowNew
        /// false keeps the user from adding rows.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignalConfigurationDialog));
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle indexCellStyle = new DataGridViewCellStyle();
            label1 = new Label();
            btnOk = new Button();
            btnCancel = new Button();
            _dataGridView = new CustomDataGridView();
            indexDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            visibleDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            _bindingSource = new BindingSource(components);
            displayedSignalNameTextBox = new PanelTextBox();
            ((ISupportInitialize)_dataGridView).BeginInit();
            ((ISupportInitialize)_bindingSource).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // _dataGridView
            // 
            _dataGridView.AllowUserToOrderColumns = true;
            _dataGridView.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = Color.FromArgb(224, 224, 224);
            _dataGridView.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            resources.ApplyResources(_dataGridView, "_dataGridView");
            _dataGridView.AutoGenerateColumns = false;
            _dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _dataGridView.BackgroundColor = SystemColors.ControlLightLight;
            _dataGridView.CellBorderStyle = DataGridViewCellBorderStyle.None;
            _dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            _dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _dataGridView.Columns.AddRange(new DataGridViewColumn[]
            {
                indexDataGridViewTextBoxColumn,
                nameDataGridViewTextBoxColumn,
                visibleDataGridViewCheckBoxColumn
            });
            _dataGridView.DataSource = _bindingSource;
            _dataGridView.Name = "_dataGridView";
            _dataGridView.RowTemplate.Height = 24;
            _dataGridView.SelectedRowGradientFrom = Color.Empty;
            _dataGridView.SelectedRowGradientTo = Color.Empty;
            _dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // 
            // indexDataGridViewTextBoxColumn
            // 
            indexDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            indexDataGridViewTextBoxColumn.DataPropertyName = "Index";
            indexCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            indexDataGridViewTextBoxColumn.DefaultCellStyle = indexCellStyle;
            resources.ApplyResources(indexDataGridViewTextBoxColumn, "indexDataGridViewTextBoxColumn");
            indexDataGridViewTextBoxColumn.Name = "indexDataGridViewTextBoxColumn";
            indexDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            nameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            resources.ApplyResources(nameDataGridViewTextBoxColumn, "nameDataGridViewTextBoxColumn");
            nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            // 
            // visibleDataGridViewCheckBoxColumn
            // 
            visibleDataGridViewCheckBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            visibleDataGridViewCheckBoxColumn.DataPropertyName = "Visible";
            resources.ApplyResources(visibleDataGridViewCheckBoxColumn, "visibleDataGridViewCheckBoxColumn");
            visibleDataGridViewCheckBoxColumn.Name = "visibleDataGridViewCheckBoxColumn";
            // 
            // _bindingSource
            // 
            _bindingSource.AllowNew = false;
            _bindingSource.DataSource = typeof(ITrendingBit);
            // 
            // displayedSignalNameTextBox
            // 
            resources.ApplyResources(displayedSignalNameTextBox, "displayedSignalNameTextBox");
            displayedSignalNameTextBox.Name = "displayedSignalNameTextBox";
            displayedSignalNameTextBox.SelectionLength = 0;
            displayedSignalNameTextBox.SelectionStart = 0;
            displayedSignalNameTextBox.ResetButtonClicked += new EventHandler<EditorButtonEventArgs>(DisplayedSignalNameTextBoxResetButtonClicked);
            // 
            // SignalConfigurationDialog
            // 
            AcceptButton = btnOk;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(displayedSignalNameTextBox);
            Controls.Add(_dataGridView);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(label1);
            Name = "SignalConfigurationDialog";
            ((ISupportInitialize)_dataGridView).EndInit();
            ((ISupportInitialize)_bindingSource).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
