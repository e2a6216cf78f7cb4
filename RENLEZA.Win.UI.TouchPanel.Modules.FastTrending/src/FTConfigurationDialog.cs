/*
 * Lets the user set a fast trend recorder's sampling and refresh intervals, keeping the refresh
 * interval within limits derived from the recorder's buffer size and the current sampling
 * interval. InitControl computes those limits from the model and fills the boxes. After that,
 * every text change re-parses its box, and a sampling change also recomputes the limits and
 * re-checks the refresh box. The two limit fields are shared by the text-change check and the
 * numeric editor's bounds. OK is enabled only while both boxes are valid, and only OK writes
 * values back to the model.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using RENLEZA.Devices.Services.FastTrending;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using RENLEZA.Core.Util;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending
{
    public class FTConfigurationDialog : TrendingDialogBase
    {
        #region Private Fields
        
        private readonly IFastTrendingRecorder _recorder;
        /// <summary>
        /// Written only in BtnOkClick, so Cancel leaves the model unchanged.
        /// </summary>
        private readonly FastTrendingConfigurationModel _configurationModel;

        /// <summary>
        /// Refresh interval bounds, recomputed by SetRefreshIntervalLimits on every sampling
        /// change. They stay zero until that method first runs.
        /// </summary>
        private uint _minRefreshInterval;
        private uint _maxRefreshInterval;

        private IContainer components;
        private Controls.PanelTextBox txtRefreshInterval;
        private Controls.PanelTextBox txtSamplingInterval;
        private Controls.PairedLabel lblMinSamplingInterval;
        private Controls.PairedLabel lblBufferSize;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraGroupBox grpChangePassword;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraButton btnCancel;
        private Infragistics.Win.Misc.UltraButton btnOk;

        #endregion

        #region Constructors
        
        /// <summary>
        /// The public constructor chains here, so the controls exist before the recorder and model
        /// are stored.
        /// </summary>
        private FTConfigurationDialog()
        {
            InitializeComponent();
        }
        
        public FTConfigurationDialog(IFastTrendingRecorder recorder, FastTrendingConfigurationModel configurationModel)
            : this()
        {
            if (recorder == null)
                throw new ArgumentNullException("recorder");

            if (configurationModel == null)
                throw new ArgumentNullException("configurationModel");

            _recorder = recorder;
            _configurationModel = configurationModel; 
        }

        #endregion

        #region Control Life Cycle

        protected override void InitControl()
        {
            base.InitControl();

            // Limits are computed before the boxes are filled, and this call also re-checks
            // whatever the refresh box holds at this point.
            SetRefreshIntervalLimits((uint)_configurationModel.SamplingInterval);

            // The resource title is used as a format string, with the recorder name as its
            // argument.
            Text = String.Format(Text, _recorder.Name);
            lblBufferSize.Text = _recorder.MaxBufferSize.ToString();
            lblMinSamplingInterval.Text = _recorder.MinSamplingInterval.ToString();
            txtRefreshInterval.Text = _configurationModel.RefreshInterval.ToString();
            txtSamplingInterval.Text = _configurationModel.SamplingInterval.ToString();   
        }

        private void OnEditorButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            if (sender == txtSamplingInterval)
            {
                ((Control)sender).EditNumber(new PecToolEditorProvider(), Core.Platform.CTDataType.UInt32, TargetLocale.UI,
                    _recorder.MinSamplingInterval, Int32.MaxValue);
            }
            else if (sender == txtRefreshInterval)
            {
                ((Control)sender).EditNumber(new PecToolEditorProvider(), Core.Platform.CTDataType.UInt32, TargetLocale.UI,
                    _minRefreshInterval, _maxRefreshInterval);
            }
        }

        private void OnEditorTextChanged(object sender, EventArgs e)
        {
            var textBox = (Controls.PanelTextBox)sender;
            uint value;

            // Empty, non-numeric, negative or over-Int32 text fails here and marks the box
            // invalid with no range check.
            textBox.IsValid = UInt32.TryParse(textBox.Text, out value) && value <= Int32.MaxValue;

            if (textBox.IsValid)
            {
                if (textBox == txtSamplingInterval)
                {
                    // Limits follow the typed sampling value even when it is below the recorder
                    // minimum, so the refresh box is re-checked before the sampling box is marked
                    // invalid.
                    SetRefreshIntervalLimits(value);

                    if (value < _recorder.MinSamplingInterval)
                        textBox.IsValid = false;
                }
                else if (textBox == txtRefreshInterval)
                {
                    if (value < _minRefreshInterval || value > _maxRefreshInterval)
                        textBox.IsValid = false;
                }
            }

            // Check to see if all entries are good
            btnOk.Enabled = txtSamplingInterval.IsValid && txtRefreshInterval.IsValid;
        }

        /// <summary>
        /// Example: MaxBufferSize 1000 and sampling 500 give a product of 500000, so the max is 500
        /// and the min is 200. With sampling 300 the product is 300000, which is under 400000, so
        /// min equals max at 300 and only that exact value is valid. A product of 400000 or more
        /// makes the max at least 400, so the min never exceeds the max.
        /// </summary>
        private void SetRefreshIntervalLimits(uint samplingInterval)
        {
            // Maximum time range is limited by max buffer size
            _maxRefreshInterval = (uint)(_recorder.MaxBufferSize*samplingInterval/1000);
            _minRefreshInterval = (_recorder.MaxBufferSize*samplingInterval >= 400000) ? 200u : _maxRefreshInterval;

            // Refresh the value - to update boundaries check
            OnEditorTextChanged(txtRefreshInterval, new EventArgs());
        }

        #endregion

        #region Button Handlers

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Save current values
            _configurationModel.SamplingInterval = Int32.Parse(txtSamplingInterval.Text);
            _configurationModel.RefreshInterval = Int32.Parse(txtRefreshInterval.Text);

            DialogResult = DialogResult.OK; // this will close the dialog
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer genered code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTConfigurationDialog));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.txtRefreshInterval = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtSamplingInterval = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.lblMinSamplingInterval = new RENLEZA.Win.UI.TouchPanel.Controls.PairedLabel();
            this.lblBufferSize = new RENLEZA.Win.UI.TouchPanel.Controls.PairedLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.grpChangePassword = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpChangePassword)).BeginInit();
            this.grpChangePassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtRefreshInterval
            // 
            resources.ApplyResources(this.txtRefreshInterval, "txtRefreshInterval");
            this.txtRefreshInterval.Name = "txtRefreshInterval";
            this.txtRefreshInterval.SelectionLength = 0;
            this.txtRefreshInterval.SelectionStart = 0;
            this.txtRefreshInterval.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.OnEditorButtonClicked);
            this.txtRefreshInterval.EditorTextChanged += new System.EventHandler(this.OnEditorTextChanged);
            // 
            // txtSamplingInterval
            // 
            resources.ApplyResources(this.txtSamplingInterval, "txtSamplingInterval");
            this.txtSamplingInterval.Name = "txtSamplingInterval";
            this.txtSamplingInterval.SelectionLength = 0;
            this.txtSamplingInterval.SelectionStart = 0;
            this.txtSamplingInterval.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.OnEditorButtonClicked);
            this.txtSamplingInterval.EditorTextChanged += new System.EventHandler(this.OnEditorTextChanged);
            // 
            // lblMinSamplingInterval
            // 
            resources.ApplyResources(this.lblMinSamplingInterval, "lblMinSamplingInterval");
            this.lblMinSamplingInterval.Name = "lblMinSamplingInterval";
            // 
            // lblBufferSize
            // 
            resources.ApplyResources(this.lblBufferSize, "lblBufferSize");
            this.lblBufferSize.Name = "lblBufferSize";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(appearance1, "appearance1");
            this.ultraLabel1.Appearance = appearance1;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // grpChangePassword
            // 
            resources.ApplyResources(this.grpChangePassword, "grpChangePassword");
            this.grpChangePassword.Controls.Add(this.lblMinSamplingInterval);
            this.grpChangePassword.Controls.Add(this.lblBufferSize);
            appearance3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpChangePassword.HeaderAppearance = appearance3;
            this.grpChangePassword.Name = "grpChangePassword";
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox1.Controls.Add(this.txtRefreshInterval);
            this.ultraGroupBox1.Controls.Add(this.txtSamplingInterval);
            appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGroupBox1.HeaderAppearance = appearance4;
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // FTConfigurationDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.grpChangePassword);
            this.Name = "FTConfigurationDialog";
            ((System.ComponentModel.ISupportInitialize)(this.grpChangePassword)).EndInit();
            this.grpChangePassword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
