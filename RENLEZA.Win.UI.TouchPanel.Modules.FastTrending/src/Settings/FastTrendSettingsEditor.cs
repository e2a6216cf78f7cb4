/*
 * Edits a FastTrendSettings value in place. The Settings setter copies its chart update interval
 * and three displayed-sample counts into text boxes, and each box's text-change handler parses its
 * text straight back into settings. Each box's button opens a numeric editor with a fixed range,
 * and accepting a value there rewrites the box text. IsValid reports whether all four boxes
 * currently parse, so a host can read it before using the settings. All parsing and formatting use
 * the client number format.
 */
using System;
using System.Windows.Forms;

using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Controls;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Settings
{
    public class FastTrendSettingsEditor : RENLEZA.Win.UI.CTUserControl
    {
        #region Private fields

        /// <summary>
        /// Written by the text-change handlers as the user types, not only when an editor dialog is
        /// accepted.
        /// </summary>
        private FastTrendSettings settings;

        #endregion Private fields

        #region Public properties

        public bool IsValid
        {
            // True when every box parsed. Neither the ranges nor the order of min, default and max
            // are checked here.
            get { return txtChartUpdateInterval.IsValid && txtDefaultTimeRange.IsValid && txtMinTimeRange.IsValid && txtMaxTimeRange.IsValid; }
        }

        public FastTrendSettings Settings
        {
            get { return settings; }
            set
            {
                // value must not be null, since its fields are read right below.
                settings = value;
                var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

                txtChartUpdateInterval.Text = settings.ChartUpdateInterval.ToString(format);

                txtDefaultTimeRange.Text = settings.DefaultDisplayedSamples.ToString(format);
                txtMinTimeRange.Text = settings.MinDisplayedSamples.ToString(format);
                txtMaxTimeRange.Text = settings.MaxDisplayedSamples.ToString(format);
            }
        }

        #endregion Public properties

        #region Constructors

        public FastTrendSettingsEditor()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Private methods

        /// <summary>
        /// Returns the chosen value, or null on cancel, in which case the box text is left
        /// unchanged. Callers ignore the result, so settings changes only through the
        /// EditorTextChanged handlers, which read the box text.
        /// </summary>
        private int? ShowNumericEditor(PanelTextBox textBox, int current, int min, int max)
        {
            var culture = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            using (INumericEditorDialog dialog = new RENLEZA.Win.UI.Editors.TouchPanel.NumericEditorDialog(Core.Platform.CTDataType.Int32))
            {
                var editor = dialog.Editor;

                editor.NumberFormat = culture;
                editor.MinValue = min;
                editor.MaxValue = max;
                editor.Value = current;

                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The value is formatted with the same culture the text-change handler parses
                    // with, so the rewritten text round-trips.
                    var result = Convert.ToInt32(editor.Value, culture);
                    textBox.Text = Convert.ToString(result, culture);
                    return result;
                }
            }
            return null;
        }

        #endregion Private methods

        #region Event handlers

        private void txtChartUpdateInterval_EditorButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            // The current setting, not the box text, seeds the editor. After an unparsable entry
            // it therefore shows the last accepted value.
            ShowNumericEditor(txtChartUpdateInterval, settings.ChartUpdateInterval, 500, 5000);
        }

        private void txtDefaultTimeRange_EditorButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            // Typed text is only parsed, so these bounds apply only to values picked in the
            // editor. The default range of 20 to 1000 is not tied to the min and max boxes.
            ShowNumericEditor(txtDefaultTimeRange, settings.DefaultDisplayedSamples, 20, 1000);
        }

        private void txtMinTimeRange_EditorButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            ShowNumericEditor(txtMinTimeRange, settings.MinDisplayedSamples, 20, 100);
        }

        private void txtMaxTimeRange_EditorButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            ShowNumericEditor(txtMaxTimeRange, settings.MaxDisplayedSamples, 500, 100000);
        }

        private void txtChartUpdateInterval_EditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            try
            {
                // Empty, non-numeric or over-Int32 text throws inside the try block. The catch
                // also takes a null settings, so any failure marks the box invalid and keeps the
                // last good value.
                settings.ChartUpdateInterval = Convert.ToInt32(txtChartUpdateInterval.Text, format);
                txtChartUpdateInterval.IsValid = true;
            }
            catch
            {
                txtChartUpdateInterval.IsValid = false;
            }
        }

        private void txtDefaultTimeRange_EditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            try
            {
                settings.DefaultDisplayedSamples = Convert.ToInt32(txtDefaultTimeRange.Text, format);
                txtDefaultTimeRange.IsValid = true;
            }
            catch
            {
                txtDefaultTimeRange.IsValid = false;
            }
        }

        private void txtMinTimeRange_EditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            try
            {
                settings.MinDisplayedSamples = Convert.ToInt32(txtMinTimeRange.Text, format);
                txtMinTimeRange.IsValid = true;
            }
            catch
            {
                txtMinTimeRange.IsValid = false;
            }
        }

        private void txtMaxTimeRange_EditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            try
            {
                // Same parse-and-store rule as the chart update interval.
                settings.MaxDisplayedSamples = Convert.ToInt32(txtMaxTimeRange.Text, format);
                txtMaxTimeRange.IsValid = true;
            }
            catch
            {
                txtMaxTimeRange.IsValid = false;
            }
        }

        #endregion Event handlers

        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FastTrendSettingsEditor));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.lblDataFolderDescription = new Infragistics.Win.Misc.UltraLabel();
            this.txtChartUpdateInterval = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.txtMaxTimeRange = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtMinTimeRange = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.txtDefaultTimeRange = new RENLEZA.Win.UI.TouchPanel.Controls.PanelTextBox();
            this.SuspendLayout();
            // 
            // lblDataFolderDescription
            // 
            resources.ApplyResources(this.lblDataFolderDescription, "lblDataFolderDescription");
            this.lblDataFolderDescription.Name = "lblDataFolderDescription";
            // 
            // txtChartUpdateInterval
            // 
            resources.ApplyResources(this.txtChartUpdateInterval, "txtChartUpdateInterval");
            this.txtChartUpdateInterval.Name = "txtChartUpdateInterval";
            this.txtChartUpdateInterval.EditorTextChanged += new System.EventHandler(this.txtChartUpdateInterval_EditorTextChanged);
            this.txtChartUpdateInterval.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtChartUpdateInterval_EditorButtonClicked);
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            resources.ApplyResources(appearance1, "appearance1");
            this.ultraLabel2.Appearance = appearance1;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // txtMaxTimeRange
            // 
            resources.ApplyResources(this.txtMaxTimeRange, "txtMaxTimeRange");
            this.txtMaxTimeRange.Name = "txtMaxTimeRange";
            this.txtMaxTimeRange.EditorTextChanged += new System.EventHandler(this.txtMaxTimeRange_EditorTextChanged);
            this.txtMaxTimeRange.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtMaxTimeRange_EditorButtonClicked);
            // 
            // txtMinTimeRange
            // 
            resources.ApplyResources(this.txtMinTimeRange, "txtMinTimeRange");
            this.txtMinTimeRange.Name = "txtMinTimeRange";
            this.txtMinTimeRange.EditorTextChanged += new System.EventHandler(this.txtMinTimeRange_EditorTextChanged);
            this.txtMinTimeRange.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtMinTimeRange_EditorButtonClicked);
            // 
            // txtDefaultTimeRange
            // 
            resources.ApplyResources(this.txtDefaultTimeRange, "txtDefaultTimeRange");
            this.txtDefaultTimeRange.Name = "txtDefaultTimeRange";
            this.txtDefaultTimeRange.EditorTextChanged += new System.EventHandler(this.txtDefaultTimeRange_EditorTextChanged);
            this.txtDefaultTimeRange.EditorButtonClicked += new System.EventHandler<Infragistics.Win.UltraWinEditors.EditorButtonEventArgs>(this.txtDefaultTimeRange_EditorButtonClicked);
            // 
            // FastTrendSettingsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.txtMaxTimeRange);
            this.Controls.Add(this.txtMinTimeRange);
            this.Controls.Add(this.txtDefaultTimeRange);
            this.Controls.Add(this.lblDataFolderDescription);
            this.Controls.Add(this.txtChartUpdateInterval);
            this.Name = "FastTrendSettingsEditor";
            this.ResumeLayout(false);

        }

        #endregion Designer generated code

        private Infragistics.Win.Misc.UltraLabel lblDataFolderDescription;
        private PanelTextBox txtChartUpdateInterval;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        /// <summary>
        /// Despite their TimeRange names, these boxes hold sample counts, bound to the
        /// DisplayedSamples settings.
        /// </summary>
        private PanelTextBox txtMaxTimeRange;
        private PanelTextBox txtMinTimeRange;
        private PanelTextBox txtDefaultTimeRange;
    }
}
