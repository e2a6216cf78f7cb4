/*
 * Edits the default number of displayed samples in a TrecSettings object. Assigning Settings shows
 * that count in the text box as a UI-locale string. The editor button opens a touch numeric dialog
 * bounded to 20–1000, which writes its result back into the text box. Every value change of the
 * box is parsed into the same settings object and recorded in IsValid, so callers should assign
 * Settings before the user edits and check IsValid before saving.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;

namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings
{
    public partial class TrecSettingsEditor : RENLEZA.Win.UI.CTUserControl
    {
        #region Private Variables

        private TrecSettings settings;

        /// <summary>
        /// Starts false, so IsValid reports false until the text box's value has parsed
        /// successfully at least once.
        /// </summary>
        private bool IsValidTimeRange;

        #endregion

        /// <summary>
        /// Bookeeping if the data in this control is ok to save
        /// </summary>
        public bool IsValid { get { return IsValidTimeRange; } }

        /// <summary>
        /// The settings to show in the editor and the settings that will 
        /// be manipulated by this control
        /// </summary>
        public TrecSettings Settings
        {
            get { return settings; }
            set
            {
                settings = value;

                // Show the value as strings
                NumberFormatInfo format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

                // A null Settings value throws here, because the count is read right after the
                // assignment.
                this.txtDefaultTimeRange.Text = settings.DefaultDisplayedSamples.ToString(format);

            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TrecSettingsEditor()
        {
            InitializeComponent();
        }

        #region Open Editor Functions

        /// <summary>
        /// Opens a touch keyboard for editing the text in the textbox
        /// </summary>
        /// <param name="textBox">The text box to update</param>
        /// <param name="current">The current value</param>
        /// <param name="min">Minimum allowed value</param>
        /// <param name="max">Maximum allowed value</param>
        /// <returns>New value or null if the value did not change</returns>
        private int? ShowNumericEditor(Infragistics.Win.UltraWinEditors.UltraTextEditor textBox, int current, int min, int max)
        {
            // Update the value in the string
            NumberFormatInfo format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            // The using block disposes the dialog on every path, including the early return on
            // cancel.
            using (INumericEditorDialog dlg = new NumericEditorDialog(CTDataType.Int32))
            {
                INumericEditor editor = dlg.Editor;
                editor.NumberFormat = format;
                editor.MinValue = min;
                editor.MaxValue = max;
                editor.Value = current;

                // Any result other than OK, such as cancel, leaves the text box unchanged and
                // yields null.
                if (dlg.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return null;

                // Show the new value
                int result = Convert.ToInt32(editor.Value, format);
                // This method never writes settings itself; settings changes only in
                // txtDefaultTimeRange_EditorTextChanged.
                textBox.Text = Convert.ToString(result, format);

                return result;
            }
        }

        #endregion

        #region Store Changes Back In Settings
        /// <summary>
        /// Opens the new value in the numeric editor when the editor control is clicked
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void txtDefaultTimeRange_EditorButtonClicked(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            // The dialog starts at the stored count rather than at the box's text, so an
            // unparsable entry in the box is replaced by whatever the dialog returns.
            ShowNumericEditor(this.txtDefaultTimeRange, settings.DefaultDisplayedSamples, 20, 1000);
        }

        /// <summary>
        /// Stores the new value in the txtDefaultTimeRange in settings
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event args</param>
        private void txtDefaultTimeRange_EditorTextChanged(object sender, EventArgs e)
        {
            NumberFormatInfo format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            try
            {
                // Only parsing is checked: Convert.ToInt32 with a format provider accepts an
                // optional sign and surrounding whitespace, so " 250 " stores 250, while "1,000"
                // or an empty box throws.
                this.settings.DefaultDisplayedSamples = Convert.ToInt32(this.txtDefaultTimeRange.Text, format);
                IsValidTimeRange = true;
            }
            catch
            {
                // Covers FormatException, OverflowException and a null settings alike; the
                // previously stored count stays in place and IsValid turns false.
                IsValidTimeRange = false;
            }
        }

        #endregion

    }
}
