/*
 * Binds a DiskSpaceManagerSettings object to a checkbox and a touch text box. Assigning Settings
 * or initialising the control copies the stored values into both controls through Reset. The
 * Enabled flag is written back to the settings on every checkbox change, but the percentage
 * reaches the settings only when UpdateSettings runs. Typed text is checked against the settings'
 * lower limit and 99, and the editor button opens a numeric keypad dialog from the injected
 * provider.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Core.Util;
using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Controls;
using Infragistics.Win.UltraWinEditors;

namespace RENLEZA.Win.UI.TouchPanel.DSManager.Settings
{
    /// <summary>
    /// This user control provides a UI container to edit DiskSpaceManagerSettings
    /// </summary>
    public partial class DiskSpaceManagerSettingsEditor : CTUserControl
    {
        private readonly IEditorProvider _editorProvider;
        private DiskSpaceManagerSettings _settings;

        public DiskSpaceManagerSettingsEditor(IEditorProvider editorProvider)
        {
            InitializeComponent();
            if (editorProvider == null)
            {
                throw new ArgumentNullException("editorProvider");
            }
            _editorProvider = editorProvider;
        }

        /// <summary>
        /// Get or set DiskSpaceManagerSettings
        /// </summary>
        public DiskSpaceManagerSettings Settings
        {
            get { return _settings; }
            set
            {
                _settings = value;
                // Reset reads from the settings, so assigning null throws here.
                Reset();
            }
        }

        /// <summary>
        /// Indicate whether can accept current settings
        /// </summary>
        public bool IsValid
        {
            get { return txtLowLimit.IsValid; }
        }


        protected override void InitControl()
        {
            base.InitControl();
            Reset();
        }

        public void Reset()
        {
            // Formatted with the invariant culture, while the text-change handler parses with the
            // user interface number format.
            txtLowLimit.Text = _settings.MinimumDiskFreeSpacePercentage.ToString(System.Globalization.CultureInfo.InvariantCulture);
            runningCheckBox.Checked = _settings.Enabled;
        }

        public void UpdateSettings()
        {
            // int.Parse throws on text that is not an integer, which is the case where IsValid
            // would be false.
            _settings.MinimumDiskFreeSpacePercentage = int.Parse(txtLowLimit.Text, System.Globalization.NumberStyles.Any, LocalizationUtil.GetNumberFormat(TargetLocale.UI));
            _settings.Enabled = runningCheckBox.Checked;
        }


        private void EditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            // The keypad starts from the stored value, not the current text, and allows the same
            // range as the text validation.
            ShowNumericEditor((PanelTextBox)sender, _settings.MinimumDiskFreeSpacePercentage, _settings.MinimumDiskFreeSpacePercentageLimit, 99);
        }

        private void runningCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the percentage, Enabled changes in the settings at once, without waiting for
            // UpdateSettings.
            _settings.Enabled = runningCheckBox.Checked;
        }

        private void txtLowLimit_EditorTextChanged(object sender, EventArgs e)
        {
            var formatInfo = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            int number;
            var canParse = int.TryParse(txtLowLimit.Text, System.Globalization.NumberStyles.Any, formatInfo, out number);
            // With a limit of 5, the text "3" is invalid, "50" is valid and "100" is invalid.
            txtLowLimit.IsValid = (canParse && number >= _settings.MinimumDiskFreeSpacePercentageLimit && number <= 99);
        }

        private void txtLowLimit_ResetButtonClicked(object sender, EditorButtonEventArgs e)
        {
            txtLowLimit.Text = _settings.MinimumDiskFreeSpacePercentage.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private void ShowNumericEditor(PanelTextBox textBox, int current, int min, int max)
        {
            var culture = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            using (var dialog = _editorProvider.GetNumericEditorDialog(CTDataType.Int32))
            {
                var numericEditor = dialog.Editor;
                numericEditor.NumberFormat = culture;
                numericEditor.MinValue = min;
                numericEditor.MaxValue = max;
                numericEditor.Value = current;

                // Cancelling the keypad leaves the text box unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                var value = Convert.ToInt32(numericEditor.Value, culture);
                // Only the text changes here; the settings take the value when UpdateSettings
                // runs.
                textBox.Text = Convert.ToString(value, culture);
            }
        }
    }
}
