/*
 * Hosts a modal form whose text editors are driven by a presenter that works only through this
 * form's interface members. The public constructor builds the designer controls first and then a
 * presenter over the settings model. `InitControl` hands the form to the presenter as its view.
 * From then on, value changes and editor-button clicks are forwarded to the presenter. The
 * presenter calls back into `SelectDataPoint` or `ShowIntegerEditDialog` and writes results
 * through the `ITextBox` wrappers. OK runs `Save` before closing the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.DataPointBrowser;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Presenters.TrecConfigurationDialog;
using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec
{
    internal class TrecConfigurationDialog : TrendingDialogBase, ITrecConfigurationDialog
    {
        /// <summary>
        /// These keys are set on the signal editors' buttons in `InitializeComponent`, looked up by
        /// `IsEditable` and matched in the click handlers, so all three places must use the same
        /// values.
        /// </summary>
        private const string Editor = "Editor";
        private const string Reset = "Reset";
        private readonly IEditorProvider _editorProvider;
        private readonly TrecConfigurationDialogPresenter _presenter;
        private IContainer components;
        private UltraLabel lblSampleCount;
        private UltraTextEditor txtSampleCount;
        private UltraLabel lblSamplingIntervall;
        private UltraTextEditor txtSamplingInterval;
        private UltraLabel lblPretrigger;
        private UltraTextEditor txtPretrigger;
        private UltraLabel lblTriggersignal;
        private UltraTextEditor txtTriggerSignal;
        private UltraLabel lblCancelSignal;
        private UltraTextEditor txtCancelSignal;
        private UltraButton btnOk;
        private UltraButton btnCancel;

        public string Title
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// Only the trigger and cancel signal buttons are toggled; the buttons on the three numeric
        /// editors stay visible whatever value is set.
        /// </summary>
        public bool IsEditable
        {
            set
            {
                txtTriggerSignal.ButtonsRight[Editor].Visible = value;
                txtTriggerSignal.ButtonsRight[Reset].Visible = value;
                txtCancelSignal.ButtonsRight[Editor].Visible = value;
                txtCancelSignal.ButtonsRight[Reset].Visible = value;
            }
        }

        public bool IsOkButtonEnabled
        {
            set
            {
                btnOk.Enabled = value;
            }
        }

        /// <summary>
        /// Every read creates a new wrapper over the same control, so callers get a fresh object
        /// each time and all state lives in the control itself.
        /// </summary>
        public ITextBox SampleCountTextBox
        {
            get
            {
                return new UltraTextEditorWrapper(txtSampleCount);
            }
        }

        public ITextBox SamplingIntervalTextBox
        {
            get
            {
                return new UltraTextEditorWrapper(txtSamplingInterval);
            }
        }

        public ITextBox PretriggerTextBox
        {
            get
            {
                return new UltraTextEditorWrapper(txtPretrigger);
            }
        }

        public ITextBox TriggerSignalTextBox
        {
            get
            {
                return new UltraTextEditorWrapper(txtTriggerSignal);
            }
        }

        public ITextBox CancelSignalTextBox
        {
            get
            {
                return new UltraTextEditorWrapper(txtCancelSignal);
            }
        }

        /// <summary>
        /// Runs the designer setup; the public constructor chains here so the controls exist before
        /// the presenter is created.
        /// </summary>
        private TrecConfigurationDialog()
        {
            InitializeComponent();
        }

        public TrecConfigurationDialog(
            TrecAdvancedSettingsModel trecAdvancedSettingsModel,
            IEditorProvider editorProvider)
            : this()
        {
            // `editorProvider` is checked here because it is first used much later, when
            // `ShowIntegerEditDialog` opens the numeric editor.
            if (editorProvider == null)
            {
                throw new ArgumentNullException("editorProvider");
            }

            _editorProvider = editorProvider;

            _presenter = new TrecConfigurationDialogPresenter(trecAdvancedSettingsModel);
        }

        protected override void InitControl()
        {
            base.InitControl();
            // The presenter is created in the constructor, so it already exists when base
            // initialisation finishes and the form is passed in as its view.
            _presenter.Init(this);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            _presenter.Save();
            // `Save` runs first; if it throws, `DialogResult` is never set and the form stays
            // open.
            DialogResult = DialogResult.OK;
        }

        private void TxtSampleCountValueChanged(object sender, EventArgs e)
        {
            _presenter.ValidateSamplesCount();
        }

        private void TxtSamplingIntervalValueChanged(object sender, EventArgs e)
        {
            _presenter.ValidateSamplingInterval();
        }

        private void TxtPretriggerValueChanged(object sender, EventArgs e)
        {
            _presenter.ValidatePretrigger();
        }

        /// <summary>
        /// Dispatches on the button key; any button added to this editor without a matching case
        /// throws.
        /// </summary>
        private void TxtTriggerSignalEditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            switch (e.Button.Key)
            {
                case Editor:
                    _presenter.EditTriggerSignal();
                    break;
                case Reset:
                    _presenter.ResetTriggerSignal();
                    break;
                default:
                    throw new InvalidOperationException("Unknown key :" + e.Button.Key);
            }
        }

        private void TxtCancelSignalEditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            switch (e.Button.Key)
            {
                case Editor:
                    _presenter.EditCancelSignal();
                    break;
                case Reset:
                    _presenter.ResetCancelSignal();
                    break;
                default:
                    throw new InvalidOperationException("Unknown key :" + e.Button.Key);
            }
        }

        /// <summary>
        /// One handler serves the three numeric editors, telling them apart by reference comparison
        /// of `sender`. Each of these editors has a single button, so the key is not checked.
        /// </summary>
        private void TextControlEditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            if (sender == txtSampleCount)
            {
                _presenter.EditSampleCount();
            }
            else if (sender == txtSamplingInterval)
            {
                _presenter.EditSamplingInterval();
            }
            else if (sender == txtPretrigger)
            {
                _presenter.EditPretrigger();
            }
            else
            {
                throw new InvalidOperationException("Unsupported textbox");
            }
        }

        public IDataPointDescriptor SelectDataPoint(string deviceId, IDataPointGroup sourceGroup)
        {
            // The browser requires exactly one selected item, so when it returns OK, index 0 is
            // the only descriptor.
            using (var browserDialog = new BrowserDialog(deviceId, sourceGroup) { MaxSelectedItems = 1, MinSelectedItems = 1 })
            {
                if (browserDialog.ShowDialog() != DialogResult.OK)
                {
                    // Returning null lets the presenter tell a cancelled browse apart from a
                    // selection.
                    return null;
                }

                return browserDialog.SelectedItems.DataPointDescriptors.GetByIndex(0);
            }
        }

        public uint? ShowIntegerEditDialog(uint currentValue, uint min, uint max)
        {
            var nf = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            // The editor dialog is created for `UInt32` and disposed by the `using` block after it
            // closes.
            using (var dlg = _editorProvider.GetNumericEditorDialog(CTDataType.UInt32))
            {
                dlg.Editor.MinValue = min;
                dlg.Editor.MaxValue = max;
                dlg.Editor.Value = currentValue;
                dlg.Editor.NumberFormat = nf;
                var ok = dlg.ShowDialog(this);
                // A cancelled dialog yields null; otherwise the editor value is converted, for
                // example 250 becomes 250u.
                return ok != DialogResult.OK ? (uint?) null : Convert.ToUInt32(dlg.Editor.Value);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Localised text, sizes and positions come from the resource file. `BeginInit`/`EndInit`
        /// and `SuspendLayout`/`ResumeLayout` keep the editors from reacting to partial settings.
        /// `AcceptButton` makes Enter run `BtnOkClick`. `CancelButton` closes the form with Cancel
        /// without calling the presenter.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrecConfigurationDialog));
            Infragistics.Win.UltraWinEditors.EditorButton editorButton1 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton2 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton3 = new Infragistics.Win.UltraWinEditors.EditorButton();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton4 = new Infragistics.Win.UltraWinEditors.EditorButton(Editor);
            Infragistics.Win.UltraWinEditors.EditorButton editorButton5 = new Infragistics.Win.UltraWinEditors.EditorButton(Reset); 
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton6 = new Infragistics.Win.UltraWinEditors.EditorButton(Editor);
            Infragistics.Win.UltraWinEditors.EditorButton editorButton7 = new Infragistics.Win.UltraWinEditors.EditorButton(Reset);
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            this.lblSampleCount = new Infragistics.Win.Misc.UltraLabel();
            this.txtSampleCount = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSamplingIntervall = new Infragistics.Win.Misc.UltraLabel();
            this.txtSamplingInterval = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPretrigger = new Infragistics.Win.Misc.UltraLabel();
            this.txtPretrigger = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblTriggersignal = new Infragistics.Win.Misc.UltraLabel();
            this.txtTriggerSignal = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblCancelSignal = new Infragistics.Win.Misc.UltraLabel();
            this.txtCancelSignal = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.btnOk = new Infragistics.Win.Misc.UltraButton();
            this.btnCancel = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtSampleCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSamplingInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPretrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerSignal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCancelSignal)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSampleCount
            // 
            resources.ApplyResources(appearance18, "appearance18");
            this.lblSampleCount.Appearance = appearance18;
            resources.ApplyResources(this.lblSampleCount, "lblSampleCount");
            this.lblSampleCount.Name = "lblSampleCount";
            // 
            // txtSampleCount
            // 
            resources.ApplyResources(editorButton1, "editorButton1");
            this.txtSampleCount.ButtonsRight.Add(editorButton1);
            resources.ApplyResources(this.txtSampleCount, "txtSampleCount");
            this.txtSampleCount.Name = "txtSampleCount";
            this.txtSampleCount.ValueChanged += new System.EventHandler(this.TxtSampleCountValueChanged);
            this.txtSampleCount.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TextControlEditorButtonClicked);
            // 
            // lblSamplingIntervall
            // 
            resources.ApplyResources(appearance19, "appearance19");
            this.lblSamplingIntervall.Appearance = appearance19;
            resources.ApplyResources(this.lblSamplingIntervall, "lblSamplingIntervall");
            this.lblSamplingIntervall.Name = "lblSamplingIntervall";
            // 
            // txtSamplingInterval
            // 
            resources.ApplyResources(editorButton2, "editorButton2");
            this.txtSamplingInterval.ButtonsRight.Add(editorButton2);
            resources.ApplyResources(this.txtSamplingInterval, "txtSamplingInterval");
            this.txtSamplingInterval.Name = "txtSamplingInterval";
            this.txtSamplingInterval.ValueChanged += new System.EventHandler(this.TxtSamplingIntervalValueChanged);
            this.txtSamplingInterval.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TextControlEditorButtonClicked);
            // 
            // lblPretrigger
            // 
            resources.ApplyResources(appearance20, "appearance20");
            this.lblPretrigger.Appearance = appearance20;
            resources.ApplyResources(this.lblPretrigger, "lblPretrigger");
            this.lblPretrigger.Name = "lblPretrigger";
            // 
            // txtPretrigger
            // 
            resources.ApplyResources(editorButton3, "editorButton3");
            this.txtPretrigger.ButtonsRight.Add(editorButton3);
            resources.ApplyResources(this.txtPretrigger, "txtPretrigger");
            this.txtPretrigger.Name = "txtPretrigger";
            this.txtPretrigger.ValueChanged += new System.EventHandler(this.TxtPretriggerValueChanged);
            this.txtPretrigger.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TextControlEditorButtonClicked);
            // 
            // lblTriggersignal
            // 
            resources.ApplyResources(appearance21, "appearance21");
            this.lblTriggersignal.Appearance = appearance21;
            resources.ApplyResources(this.lblTriggersignal, "lblTriggersignal");
            this.lblTriggersignal.Name = "lblTriggersignal";
            // 
            // txtTriggerSignal
            // 
            editorButton4.Key = Editor;
            resources.ApplyResources(editorButton4, "editorButton4");
            appearance22.Image = Trec.Properties.Resources.Error;
            editorButton5.Appearance = appearance22;
            editorButton5.Key = Reset;
            resources.ApplyResources(editorButton5, "editorButton5");
            this.txtTriggerSignal.ButtonsRight.Add(editorButton4);
            this.txtTriggerSignal.ButtonsRight.Add(editorButton5);
            resources.ApplyResources(this.txtTriggerSignal, "txtTriggerSignal");
            this.txtTriggerSignal.Name = "txtTriggerSignal";
            this.txtTriggerSignal.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TxtTriggerSignalEditorButtonClick);
            // 
            // lblCancelSignal
            // 
            resources.ApplyResources(appearance23, "appearance22");
            this.lblCancelSignal.Appearance = appearance23;
            resources.ApplyResources(this.lblCancelSignal, "lblCancelSignal");
            this.lblCancelSignal.Name = "lblCancelSignal";
            // 
            // txtCancelSignal
            // 
            editorButton6.Key = Editor;
            resources.ApplyResources(editorButton6, "editorButton6");
            appearance24.Image = Trec.Properties.Resources.Error;
            editorButton7.Appearance = appearance24;
            editorButton7.Key = Reset;
            resources.ApplyResources(editorButton7, "editorButton7");
            this.txtCancelSignal.ButtonsRight.Add(editorButton6);
            this.txtCancelSignal.ButtonsRight.Add(editorButton7);
            resources.ApplyResources(this.txtCancelSignal, "txtCancelSignal");
            this.txtCancelSignal.Name = "txtCancelSignal";
            this.txtCancelSignal.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.TxtCancelSignalEditorButtonClick);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // TrecConfigurationDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtCancelSignal);
            this.Controls.Add(this.lblCancelSignal);
            this.Controls.Add(this.txtTriggerSignal);
            this.Controls.Add(this.lblTriggersignal);
            this.Controls.Add(this.txtPretrigger);
            this.Controls.Add(this.lblPretrigger);
            this.Controls.Add(this.txtSamplingInterval);
            this.Controls.Add(this.lblSamplingIntervall);
            this.Controls.Add(this.txtSampleCount);
            this.Controls.Add(this.lblSampleCount);
            this.Name = "TrecConfigurationDialog";
            ((System.ComponentModel.ISupportInitialize)(this.txtSampleCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSamplingInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPretrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerSignal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCancelSignal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Adapts an `UltraTextEditor` to `ITextBox` so the presenter reads and writes text without
        /// depending on the Infragistics control type; `Text` passes straight through to the
        /// control.
        /// </summary>
        private class UltraTextEditorWrapper : ITextBox
        {
            private readonly UltraTextEditor _wrapped;

            public bool IsValid
            {
                set {}
            }

            public string Text
            {
                get
                {
                    return _wrapped.Text;
                }
                set
                {
                    _wrapped.Text = value;
                }
            }

            public UltraTextEditorWrapper(UltraTextEditor wrapped)
            {
                // A wrapper without a control would fail on its first `Text` access, so the null
                // is rejected at construction.
                if (wrapped == null)
                {
                    throw new ArgumentNullException("wrapped");
                }

                _wrapped = wrapped;
            }
        }
    }
}
