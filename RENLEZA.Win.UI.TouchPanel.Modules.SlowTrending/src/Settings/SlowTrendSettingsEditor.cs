/*
 * Binds one SlowTrendSettings object to five touch text boxes, a checkbox and a pair of radio
 * buttons, and writes every edit straight back into that same object. The Settings setter fills
 * the controls using the settings-locale number format, and each text-change handler parses the
 * text back with that format and marks its box valid or invalid. IsValid combines those marks. The
 * editor buttons open integer pickers with fixed limits. Settings must be assigned before the user
 * edits anything, because every handler writes into it.
 */
using System;
using System.Windows.Forms;

using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Common;
using RENLEZA.Devices.Services.SlowTrending;
using RENLEZA.Framework.Plugins.Common;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Editors.TouchPanel;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties;
using Infragistics.Win.UltraWinEditors;

namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Settings
{
    /// <summary>
    /// Represents a control for displaying and editing settings of 'Slow trend measurement' module
    /// </summary>
    public partial class SlowTrendSettingsEditor : CTUserControl
    {
        /// <summary>
        /// Used only to find the data and temp folders whose free space is shown.
        /// </summary>
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly IEditorProvider _editorProvider;

        /// <summary>
        /// The edited object itself: handlers change it in place, so a caller holding the same
        /// reference sees each accepted edit with no separate save step.
        /// </summary>
        private SlowTrendSettings _settings;

        /// <summary>
        /// Gets a value indicating whether this instance has valid data
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Valid here only means each box's last text parsed as an Int32; the checkbox and
                // radio buttons always hold a usable value.
                return this.txtChartUpdateInterval.IsValid &&
                       this.txtMaxLogSize.IsValid &&
                       this.txtDefaultTimeRange.IsValid &&
                       this.txtMinTimeRange.IsValid &&
                       this.txtMaxTimeRange.IsValid;
            }
        }

        /// <summary>
        /// Gets or sets the SlowTrendSettings
        /// </summary>
        public SlowTrendSettings Settings
        {
            get { return this._settings; }
            set
            {
                this._settings = value;
                // Parsing in the text handlers uses the same format, so the numbers written here
                // read back unchanged.
                var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

                this.txtChartUpdateInterval.Text = this._settings.ChartUpdateInterval.ToString(format);
                this.txtMaxLogSize.Text = this._settings.MaxLoggedSamples.ToString(format);

                this.txtDefaultTimeRange.Text = this._settings.DefaultTimeRangeInSeconds.ToString(format);
                this.txtMinTimeRange.Text = this._settings.MinDisplayedTimeRangeInSeconds.ToString(format);
                this.txtMaxTimeRange.Text = this._settings.MaxDisplayedTimeRangeInSeconds.ToString(format);

                this.chbRestartTrending.Checked = this.Settings.RestartAutomatically;

                // Both buttons are set explicitly so exactly one is checked. CheckedChanged
                // compares rbSlow with the stored value, and these already match, so loading shows
                // no restart prompt.
                this.rbSlow.Checked = this.Settings.UseLowSampling;
                this.rbDefault.Checked = !this.Settings.UseLowSampling;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SlowTrendSettingsEditor class.
        /// </summary>
        /// 
        /// <param name="appEnvironmentSettings"> Provides access to application environment settings </param>
        public SlowTrendSettingsEditor(AppEnvironmentSettingsProvider appEnvironmentSettings, IEditorProvider editorProvider)
        {
            // Runs first so that lblFreeSpace holds its resource text, which DisplayDiskSpace uses
            // as a format template.
            InitializeComponent();

            if (appEnvironmentSettings == null)
            {
                throw new ArgumentNullException("appEnvironmentSettings");
            }
            if (editorProvider == null)
            {
                throw new ArgumentNullException("editorProvider");
            }
            _appEnvironmentSettings = appEnvironmentSettings;
            _editorProvider = editorProvider;
            // Called once, so the label is not refreshed later. Calling it again would find no
            // placeholders left in the text.
            this.DisplayDiskSpace();
        }

        private void DisplayDiskSpace()
        {
            string dataFolder = _appEnvironmentSettings.GetAppDataFolder();
            // Only the first character of the path, the drive letter, is passed; for example
            // "D:\Data" gives "D". Integer division truncates, so 5,000,000 becomes 4,882.
            long dataFolderFreeSpace = FileUtil.GetFreeDiskSpace(dataFolder.Substring(0, 1)) / 1024;
            dataFolder = _appEnvironmentSettings.GetTempDataFolder();
            long tempFolderFreeSpace = FileUtil.GetFreeDiskSpace(dataFolder.Substring(0, 1)) / 1024;

            // "n" adds group separators and two decimals in the current culture; for example, 4882
            // becomes "4,882.00" in en-US.
            string strDataFolderFreeSpace = dataFolderFreeSpace.ToString("n");
            string strTempFolderFreeSpace = tempFolderFreeSpace.ToString("n");
            // In the template, placeholder {0} receives the data-folder figure and {1} the
            // temp-folder figure.
            this.lblFreeSpace.Text = string.Format(this.lblFreeSpace.Text, strDataFolderFreeSpace, strTempFolderFreeSpace);
        }


        private void TxtChartUpdateIntervalEditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            // The picker starts from the stored value, not the box text, and limits the choice to
            // 500–5000. The two differ only while the box holds text that did not parse.
            this.txtChartUpdateInterval.ShowInt32Editor(this._editorProvider, this._settings.ChartUpdateInterval, 500, 5000);
        }

        private void TxtMaxLogSizeEditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            // Allows 1,000 to 10,000,000 samples.
            this.txtMaxLogSize.ShowInt32Editor(this._editorProvider,
                this._settings.MaxLoggedSamples,
                1000,
                10 * 1000 * 1000);
        }

        private void TxtDefaultTimeRangeEditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            // The default and minimum ranges share the 1–60 limit, and the maximum picker starts
            // at 60, so the pickers' limits only meet at 60.
            this.txtDefaultTimeRange.ShowInt32Editor(this._editorProvider,
                this._settings.DefaultTimeRangeInSeconds,
                1,
                60);
        }

        private void TxtMinTimeRangeEditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            this.txtMinTimeRange.ShowInt32Editor(this._editorProvider,
                this._settings.MinDisplayedTimeRangeInSeconds,
                1,
                60);
        }

        private void TxtMaxTimeRangeEditorButtonClicked(object sender, EditorButtonEventArgs e)
        {
            // 10 * 60 * 60 = 36,000 seconds, which is ten hours.
            this.txtMaxTimeRange.ShowInt32Editor(this._editorProvider,
                this._settings.MaxDisplayedTimeRangeInSeconds,
                60,
                10 * 60 * 60);
        }

        private void TxtMaxLogSizeEditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            try
            {
                // Int32 text that fails to parse, such as "" or "12a", throws FormatException, and
                // a value beyond the Int32 range throws OverflowException. In both cases the
                // stored value keeps its last good number and only the box is flagged.
                this.Settings.MaxLoggedSamples = Convert.ToInt32(this.txtMaxLogSize.Text, format);
                this.txtMaxLogSize.IsValid = true;
            }
            catch
            {
                this.txtMaxLogSize.IsValid = false;
            }
        }

        private void TxtChartUpdateIntervalEditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            try
            {
                // Follows the same parse-or-flag pattern: a failed parse leaves
                // ChartUpdateInterval unchanged.
                this.Settings.ChartUpdateInterval = Convert.ToInt32(this.txtChartUpdateInterval.Text, format);
                this.txtChartUpdateInterval.IsValid = true;
            }
            catch
            {
                this.txtChartUpdateInterval.IsValid = false;
            }
        }

        private void TxtDefaultTimeRangeEditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);

            try
            {
                // Same pattern; there is no check here that the default lies between the minimum
                // and maximum ranges.
                this.Settings.DefaultTimeRangeInSeconds = Convert.ToInt32(this.txtDefaultTimeRange.Text, format);
                this.txtDefaultTimeRange.IsValid = true;
            }
            catch
            {
                this.txtDefaultTimeRange.IsValid = false;
            }
        }

        private void TxtMinTimeRangeEditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            try
            {
                this.Settings.MinDisplayedTimeRangeInSeconds = Convert.ToInt32(this.txtMinTimeRange.Text, format);
                this.txtMinTimeRange.IsValid = true;
            }
            catch
            {
                this.txtMinTimeRange.IsValid = false;
            }
        }

        private void TxtMaxTimeRangeEditorTextChanged(object sender, EventArgs e)
        {
            var format = LocalizationUtil.GetNumberFormat(TargetLocale.UI);
            try
            {
                this.Settings.MaxDisplayedTimeRangeInSeconds = Convert.ToInt32(this.txtMaxTimeRange.Text, format);
                this.txtMaxTimeRange.IsValid = true;
            }
            catch
            {
                this.txtMaxTimeRange.IsValid = false;
            }
        }

        private void ChbRestartTrendingCheckedChanged(object sender, EventArgs e)
        {
            // Takes effect in the settings at once.
            this.Settings.RestartAutomatically = this.chbRestartTrending.Checked;
        }

        private void CheckedChanged(object sender, EventArgs e)
        {
            // The prompt appears only when the choice really changes. One click raises the event
            // on both buttons, but once the first event has stored the new value, the second sees
            // no difference, so the user is prompted once.
            if (this.Settings.UseLowSampling != this.rbSlow.Checked)
            {
                Dialogs.ShowInformation(this, Resources.RestartAppToApplay);
            }
            this.Settings.UseLowSampling = this.rbSlow.Checked;
        }
    }
}
