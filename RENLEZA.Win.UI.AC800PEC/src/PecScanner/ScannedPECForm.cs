/*
 * Scans the network for controllers through IPecScanner and shows them in a grid driven by
 * PecScannerDataGridView. From there the user can blink, reboot or reconfigure the current row, or
 * register the checked rows through the registry handler. Each scan runs on a worker task that
 * fills _pecList. A continuation on the UI scheduler then refreshes the grid and the button
 * states. Every grid row points into _pecList through its "Id" cell. UpdateGui and Dispose share
 * _closingFormLock, so late continuations never touch a disposed form. After Configure reboots a
 * controller, a 45-second one-shot timer triggers a further rescan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using RENLEZA.Core.Log;
using RENLEZA.Win.UI.AC800PEC.Properties;
using PECConfigurator.PecScanner.BL;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;

namespace RENLEZA.Win.UI.AC800PEC.PecScanner
{
    internal class ScannedPECForm : Form
    {
        #region Fields

        /// <summary>
        /// Shown when a scan yields no rows. Otherwise the button keeps the verifying text until
        /// UpdateRescanButton changes it.
        /// </summary>
        private const string RescanText = "Rescan";
        const string IpColumnName = "IP Address"; // the data grid's column key (PecScannerDataGridView), matched case-sensitively under Mono

        private readonly IPecScanner _model;
        private readonly IPecCreator _pecCreator;
        private readonly RegistryHandler<IOnlineCombinedPecTarget> _pecRegistryHandler;
        readonly PecScannerDataGridView _pecScannerdgw;
        /// <summary>
        /// An update action either finishes before disposal starts, or runs after it and sees
        /// IsDisposed and does nothing.
        /// </summary>
        private readonly object _closingFormLock = new object();
        readonly Regex _exIpAddress = new Regex(@"^(?<octet1>\d{1,3})\.(?<octet2>\d{1,3})\.(?<octet3>\d{1,3})\.(?<octet4>\d{1,3})$",
                RegexOptions.Compiled);

        /// <summary>
        /// Result of the last scan, indexed by each row's "Id" cell. It is set to null when the
        /// scan faults.
        /// </summary>
        IPec[] _pecList;
        /// <summary>
        /// IP addresses of the non-null interfaces of the last controller sent a reboot, captured
        /// before Reboot is called.
        /// </summary>
        private string[] _rebootedPec;
        /// <summary>
        /// Most recent scan task. The closing handler waits on it.
        /// </summary>
        private Task _scannTask;

        private IContainer components;
        private DataGridView dataGridView1;
        private Button buttonConfigure;
        public Button buttonRescan;
        private Button buttonAdd;
        private Button buttonBlink;
        private Button buttonReboot;
        private Panel panel1;
        private Button buttonSelAll;
        private Button buttonDeselect;
        private Button buttonInvertSel;
        private Button buttonClose;
        private Label _label;
        private System.Windows.Forms.Timer _timerRescanAfterConfigure;
        private SplitContainer splitContainer1;
        private DataGridView dgPecDetails;
        private BindingSource selectedPecBS;
        private DataGridViewTextBoxColumn IpAddress;
        private DataGridViewTextBoxColumn MacAddress;
        private DataGridViewTextBoxColumn netmaskDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn Gateway;

        #endregion

        /// <summary>
        /// Throws ArgumentNullException for a null registry handler or creator.
        /// </summary>
        public ScannedPECForm(RegistryHandler<IOnlineCombinedPecTarget> pecRegistryHandler,
            IPecScanner pecScanner, IPecCreator pecCreator)
        {
            if (pecRegistryHandler == null) throw new ArgumentNullException("pecRegistryHandler");
            if (pecCreator == null) throw new ArgumentNullException("pecCreator");

            _pecRegistryHandler = pecRegistryHandler;

            InitializeComponent();
            // Must follow InitializeComponent, which creates dataGridView1 and selectedPecBS. The
            // helper also gets UpdateRescanButton so it can change the Rescan button later.
            _pecScannerdgw = new PecScannerDataGridView(dataGridView1, selectedPecBS, UpdateRescanButton);
            _model = pecScanner;
            _pecCreator = pecCreator;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The returned task is not awaited. Results arrive through its UI continuation.
            DoRescan();
        }

        /// <summary>
        /// Continuations can run after the form has closed, so each UI change goes through here and
        /// is dropped once the form is disposed.
        /// </summary>
        private void UpdateGui(Action updateAction)
        {
            lock (_closingFormLock)
            {
                if (IsDisposed)
                    return;
                updateAction();
            }
        }

        /// <summary>
        /// Disables the buttons and clears the grid, then runs the scan on a worker task. Returns
        /// the UI continuation, so Configure can chain work after the grid is refreshed.
        /// </summary>
        private Task DoRescan()
        {
            UpdateGui(() =>
                {
                    buttonRescan.Enabled = false;
                    buttonRescan.Text = Resources.ScanningInfoText;
                    buttonBlink.Enabled = false;
                    buttonConfigure.Enabled = false;
                    buttonReboot.Enabled = false;
                    buttonSelAll.Enabled = false;
                    buttonDeselect.Enabled = false;
                    buttonInvertSel.Enabled = false;
                    buttonAdd.Enabled = false;
                    _pecScannerdgw.Update(null);
                });

            // FromCurrentSynchronizationContext throws InvalidOperationException without a
            // synchronization context, so DoRescan must be called on the UI thread.
            var uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            _scannTask = new Task(() =>
                    {
                        // Written on the worker thread. It is read only by the continuation, which
                        // runs after the task has completed.
                        _pecList = _model.Scan(_pecCreator);
                    });

            _scannTask.Start();

            var continueTask = _scannTask.ContinueWith(_ => UpdateGui(() =>
                    {
                        // Shows the innermost exception's message, then falls through so the grid
                        // is cleared with null.
                        if (_.IsFaulted)
                        {
                            _pecList = null;
                            MessageBox.Show(_.Exception.GetBaseException().Message, Resources.PecScannerException,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        _pecScannerdgw.Update(_pecList);
                        // With no rows there is nothing to act on. Only Rescan is re-enabled, and
                        // the action buttons stay disabled.
                        if (dataGridView1.Rows.Count == 0) //if there is no pec exists on network yet.
                        {
                            buttonRescan.Text = RescanText;
                            buttonRescan.Enabled = true;
                            return;
                        }
                        // Rescan stays disabled with the verifying text. On this path it comes
                        // back only through UpdateRescanButton.
                        buttonRescan.Text = Resources.VerifyingInfoText;
                        buttonBlink.Enabled = true;
                        buttonConfigure.Enabled = true;
                        buttonReboot.Enabled = true;
                        buttonSelAll.Enabled = true;
                        buttonDeselect.Enabled = true;
                        buttonInvertSel.Enabled = true;
                        buttonAdd.Enabled = true;
                    }), uiTaskScheduler);

            return continueTask;
        }

        /// <summary>
        /// Works on the current row only. It pushes the network settings, reboots, rescans, shows
        /// RebootForm once that rescan's continuation has run, then arms the 45 s timer for another
        /// rescan. Only PecScannerException is caught here.
        /// </summary>
        private void Configure()
        {
            bool useBackup = true;
            if (dataGridView1.CurrentCell == null)
            {
                return;
            }
            int rowIndex = dataGridView1.CurrentCell.RowIndex;
            // The "Id" cell is an index into _pecList, not the grid row index.
            var id = (int)dataGridView1["Id", rowIndex].Value;
            string ipAddressFromDataGrid = dataGridView1[IpColumnName, rowIndex].Value.ToString();
            if (ipAddressFromDataGrid.Equals(_pecList[id].ActiveNetInterface.IpAddress))
            {
                useBackup = false; // Means: ActiveNetInterface is not changed
            }
            try
            {
                _pecList[id].UpdateNetSettings(useBackup);

                // Captured before Reboot, while the controller still reports its interfaces.
                _rebootedPec = _pecList[id].NetInterfaces.Where(p => p != null).Select(p => p.IpAddress).ToArray();
                _pecList[id].Reboot();

                var uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

                DoRescan().ContinueWith(_ => UpdateGui(() =>
                {
                    using (var frm = new RebootForm())
                    {
                        frm.ShowDialog();
                    }
                    // The timer starts only after the modal dialog is closed, so the 45 s count
                    // begins then.
                    _timerRescanAfterConfigure.Enabled = true;
                }), uiTaskScheduler);

            }
            catch (PecScannerException ex)
            {
                MessageBox.Show(ex.Message, Resources.PecScannerException, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same as Configure without the settings update or the exception handling. The rescan is
        /// not chained.
        /// </summary>
        private void Reboot()
        {
            if (dataGridView1.CurrentCell == null)
            {
                return;
            }
            int rowIndex = dataGridView1.CurrentCell.RowIndex;
            var id = (int) dataGridView1["Id", rowIndex].Value;

            _rebootedPec = _pecList[id].NetInterfaces.Where(p => p != null).Select(p => p.IpAddress).ToArray();
            _pecList[id].Reboot();
            DoRescan();
        }

        private void OnButtonConfigureClick(object sender, EventArgs e)
        {
            Configure();
        }

        private void OnButtonRebootClick(object sender, EventArgs e)
        {
            Reboot();
        }

        private void OnButtonRescanClick(object sender, EventArgs e)
        {
            DoRescan();
        }

        private void OnButtonAddClick(object sender, EventArgs e)
        {
            // Each row whose "Add" cell is true is registered separately. A failure is reported
            // for that row, and the loop goes on.
            for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count; rowIndex++)
            {
                var addCell = dataGridView1["Add", rowIndex].Value;
                // Equals(true) keeps null and false cells out.
                if (addCell != null && addCell.Equals(true))
                {
                    var ipAddress = dataGridView1[IpColumnName, rowIndex].Value.ToString();
                    AddController(ipAddress);
                }
            }
        }

        private void OnButtonBlinkClick(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null)
            {
                return;
            }
            int rowIndex = dataGridView1.CurrentCell.RowIndex;
            var id = (int)dataGridView1["Id", rowIndex].Value;
            _pecList[id].LetBlinkLed();
        }

        /// <summary>
        /// May be called off the UI thread by the grid helper. In that case it re-posts itself with
        /// BeginInvoke, and the posted call passes through UpdateGui again. Posting happens inside
        /// the lock, after the IsDisposed check.
        /// </summary>
        public void UpdateRescanButton(string text, bool enabled)
        {
            UpdateGui(() =>
            {
                if(buttonRescan.InvokeRequired)
                {
                    BeginInvoke(new Action<string, bool>(UpdateRescanButton), text, enabled);
                }
                else
                {
                    buttonRescan.Text = text;
                    buttonRescan.Enabled = enabled;
                }
            });
        }

        private void OnButtonSelAllClick(object sender, EventArgs e)
        {
            for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count; rowIndex++)
            {
                var cel = dataGridView1["Add", rowIndex];
                // Editable cells become true and read-only cells false, so read-only rows never
                // end up selected.
                cel.Value = !cel.ReadOnly;
            }

        }

        private void OnButtonDeselectClick(object sender, EventArgs e)
        {
            for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count; rowIndex++)
            {
                dataGridView1["Add", rowIndex].Value = false;
            }
        }

        private void OnButtonInvertSelClick(object sender, EventArgs e)
        {
            for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count; rowIndex++)
            {
                DataGridViewCell cell = dataGridView1["Add", rowIndex];
                // Editable cells that are null or false become true. Everything else becomes
                // false, including any read-only cell; for example, a read-only null cell becomes
                // false.
                if (cell.Value == null && !cell.ReadOnly)
                {
                    cell.Value = true;
                }
                else if (cell.Value != null && cell.Value.Equals(false) && !cell.ReadOnly)
                {
                    cell.Value = true;
                }
                else
                {
                    cell.Value = false;
                }
            }
        }

        private void OnButtonCloseClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Logs the exception with the IP, then shows it without rethrowing, so the Add loop keeps
        /// going.
        /// </summary>
        private void AddController(string ipAddress)
        {
            try
            {
                _pecRegistryHandler.Add(ipAddress);
            }
            catch (Exception ex)
            {
                CTLog.Instance.Log(ipAddress, ex);
                MessageBox.Show(Resources.AddControllerError + Resources.DoubleDot + ex.Message, Resources.AddControllerError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ScannedPecFormFormClosing(object sender, FormClosingEventArgs e)
        {
            //Shortly stopping Rescan
            _timerRescanAfterConfigure.Enabled = false;
            // Stops the timer so no new rescan starts. Waits up to 1000 ms for a running scan. If
            // the scan is still running, closing goes ahead and its continuation is dropped by
            // UpdateGui.
            if (_scannTask == null || _scannTask.IsCompleted)
            {
                return;
            }
            _scannTask.Wait(1000);
        }

        protected override void Dispose(bool disposing)
        {
            // Taken so disposal cannot overlap a running UpdateGui action.
            lock (_closingFormLock)
            {
                if (disposing && (components != null))
                    components.Dispose();
                base.Dispose(disposing);
            }
        }

        private void PecDetailsCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only the IP column of the detail grid is validated.
            if (dgPecDetails.Columns[e.ColumnIndex].Name != IpAddress.Name)
                return;

            // The edit is rejected by default, so any early return below refuses it. It is
            // accepted only when all four octets pass.
            e.Cancel = true;

            // Validate the ip address
            Match match = _exIpAddress.Match(e.FormattedValue.ToString());
            if (!match.Success)
                return;

            if (!IsIpv4Octet(match.Groups["octet1"].Value))
                return;

            if (!IsIpv4Octet(match.Groups["octet2"].Value))
                return;

            if (!IsIpv4Octet(match.Groups["octet3"].Value))
                return;

            if (!IsIpv4Octet(match.Groups["octet4"].Value))
                return;

            e.Cancel = false;
        }

        /// <summary>
        /// Accepts 0–255. The regex allows at most three digits, so TryParse cannot overflow; "256"
        /// fails, and "007" parses as 7 and passes.
        /// </summary>
        private static bool IsIpv4Octet(string strValue)
        {
            int value;
            if (!int.TryParse(strValue, out value))
                return false;

            if (value >= 256)
                return false;

            if (value < 0)
                return false;

            return true;
        }

        private void TimerRescanAfterConfigureTick(object sender, EventArgs e)
        {
            // Disabled first, so each Configure causes exactly one delayed rescan.
            _timerRescanAfterConfigure.Enabled = false;
            DoRescan();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is detected from the message's WParam. It is replaced by a Tab keystroke and
            // reported as handled, so Enter moves focus instead of being processed further.
            if (msg.WParam.ToInt32() == (int)Keys.Enter)
            {
                SendKeys.Send("{Tab}");
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The detail grid is bound to selectedPecBS, which is typed to PecNetInterface. Its
        /// columns bind by DataPropertyName, and the MAC column is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScannedPECForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.buttonConfigure = new Button();
            this.buttonRescan = new Button();
            this.buttonAdd = new Button();
            this.buttonBlink = new Button();
            this.buttonReboot = new Button();
            this.panel1 = new Panel();
            this.splitContainer1 = new SplitContainer();
            this.dgPecDetails = new DataGridView();
            this.selectedPecBS = new BindingSource(this.components);
            this.buttonSelAll = new Button();
            this.buttonDeselect = new Button();
            this.buttonInvertSel = new Button();
            this.buttonClose = new Button();
            this._label = new Label();
            this._timerRescanAfterConfigure = new System.Windows.Forms.Timer(this.components);
            this.IpAddress = new DataGridViewTextBoxColumn();
            this.MacAddress = new DataGridViewTextBoxColumn();
            this.netmaskDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.Gateway = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dgPecDetails)).BeginInit();
            ((ISupportInitialize)(this.selectedPecBS)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.Name = "dataGridView1";
            // 
            // buttonConfigure
            // 
            resources.ApplyResources(this.buttonConfigure, "buttonConfigure");
            this.buttonConfigure.Name = "buttonConfigure";
            this.buttonConfigure.UseVisualStyleBackColor = true;
            this.buttonConfigure.Click += new EventHandler(this.OnButtonConfigureClick);
            // 
            // buttonRescan
            // 
            resources.ApplyResources(this.buttonRescan, "buttonRescan");
            this.buttonRescan.Name = "buttonRescan";
            this.buttonRescan.UseVisualStyleBackColor = true;
            this.buttonRescan.Click += new EventHandler(this.OnButtonRescanClick);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.OnButtonAddClick);
            // 
            // buttonBlink
            // 
            resources.ApplyResources(this.buttonBlink, "buttonBlink");
            this.buttonBlink.Name = "buttonBlink";
            this.buttonBlink.UseVisualStyleBackColor = true;
            this.buttonBlink.Click += new EventHandler(this.OnButtonBlinkClick);
            // 
            // buttonReboot
            // 
            resources.ApplyResources(this.buttonReboot, "buttonReboot");
            this.buttonReboot.Name = "buttonReboot";
            this.buttonReboot.UseVisualStyleBackColor = true;
            this.buttonReboot.Click += new EventHandler(this.OnButtonRebootClick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Name = "panel1";
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.dgPecDetails);
            // 
            // dgPecDetails
            // 
            this.dgPecDetails.AllowUserToAddRows = false;
            this.dgPecDetails.AllowUserToDeleteRows = false;
            this.dgPecDetails.AutoGenerateColumns = false;
            this.dgPecDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPecDetails.Columns.AddRange(new DataGridViewColumn[] {
                this.IpAddress,
                this.MacAddress,
                this.netmaskDataGridViewTextBoxColumn,
                this.Gateway});
            this.dgPecDetails.DataSource = this.selectedPecBS;
            resources.ApplyResources(this.dgPecDetails, "dgPecDetails");
            this.dgPecDetails.Name = "dgPecDetails";
            this.dgPecDetails.CellValidating += new DataGridViewCellValidatingEventHandler(this.PecDetailsCellValidating);
            // 
            // selectedPecBS
            // 
            this.selectedPecBS.DataSource = typeof(PecNetInterface);
            // 
            // buttonSelAll
            // 
            resources.ApplyResources(this.buttonSelAll, "buttonSelAll");
            this.buttonSelAll.Name = "buttonSelAll";
            this.buttonSelAll.UseVisualStyleBackColor = true;
            this.buttonSelAll.Click += new EventHandler(this.OnButtonSelAllClick);
            // 
            // buttonDeselect
            // 
            resources.ApplyResources(this.buttonDeselect, "buttonDeselect");
            this.buttonDeselect.Name = "buttonDeselect";
            this.buttonDeselect.UseVisualStyleBackColor = true;
            this.buttonDeselect.Click += new EventHandler(this.OnButtonDeselectClick);
            // 
            // buttonInvertSel
            // 
            resources.ApplyResources(this.buttonInvertSel, "buttonInvertSel");
            this.buttonInvertSel.Name = "buttonInvertSel";
            this.buttonInvertSel.UseVisualStyleBackColor = true;
            this.buttonInvertSel.Click += new EventHandler(this.OnButtonInvertSelClick);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.OnButtonCloseClick);
            // 
            // _label
            // 
            resources.ApplyResources(this._label, "_label");
            this._label.Name = "_label";
            // 
            // _timerRescanAfterConfigure
            // 
            this._timerRescanAfterConfigure.Interval = 45000;
            this._timerRescanAfterConfigure.Tick += new EventHandler(this.TimerRescanAfterConfigureTick);
            // 
            // IpAddress
            // 
            this.IpAddress.DataPropertyName = "IpAddress";
            resources.ApplyResources(this.IpAddress, "IpAddress");
            this.IpAddress.Name = "IpAddress";
            // 
            // MacAddress
            // 
            this.MacAddress.DataPropertyName = "MacAddress";
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.MacAddress.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.MacAddress, "MacAddress");
            this.MacAddress.Name = "MacAddress";
            this.MacAddress.ReadOnly = true;
            // 
            // netmaskDataGridViewTextBoxColumn
            // 
            this.netmaskDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.netmaskDataGridViewTextBoxColumn.DataPropertyName = "Netmask";
            resources.ApplyResources(this.netmaskDataGridViewTextBoxColumn, "netmaskDataGridViewTextBoxColumn");
            this.netmaskDataGridViewTextBoxColumn.Name = "netmaskDataGridViewTextBoxColumn";
            // 
            // Gateway
            // 
            this.Gateway.DataPropertyName = "Gateway";
            resources.ApplyResources(this.Gateway, "Gateway");
            this.Gateway.Name = "Gateway";
            // 
            // ScannedPECForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._label);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonInvertSel);
            this.Controls.Add(this.buttonDeselect);
            this.Controls.Add(this.buttonSelAll);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonReboot);
            this.Controls.Add(this.buttonRescan);
            this.Controls.Add(this.buttonBlink);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonConfigure);
            this.Name = "ScannedPECForm";
            this.FormClosing += new FormClosingEventHandler(this.ScannedPecFormFormClosing);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgPecDetails)).EndInit();
            ((ISupportInitialize)(this.selectedPecBS)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
