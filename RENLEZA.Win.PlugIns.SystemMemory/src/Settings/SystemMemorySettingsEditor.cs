/*
 * Binds this panel's controls to a settings model reached through a model container, in both
 * directions. On load it subscribes to the container's ModelChanged event and copies the model
 * into the controls. Each control's change handler then writes its value back into the model. Any
 * exception from parsing or assigning a value marks the panel invalid. Dispose removes the
 * subscription.
 */
using System;
using System.Windows.Forms;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.PlugIns.SystemMemory.Properties;
using RENLEZA.Win.UI;

namespace RENLEZA.Win.PlugIns.SystemMemory.Settings
{
    internal partial class SystemMemorySettingsEditor : CTUserControl
    {
        private readonly IModelContainer<SystemMemorySettings> _modelContainer;
        /// <summary>
        /// Reflects only the most recent read or write attempt, so a later successful edit sets it
        /// back to true.
        /// </summary>
        private bool _systemMemoryValid;

        /// <summary>
        /// Reads Model on every access, so after ModelChanged the handlers write into whichever
        /// model the container holds now.
        /// </summary>
        private SystemMemorySettings Settings
        {
            get
            { return _modelContainer.Model; }
        }

        public bool IsValid
        {
            get { return _systemMemoryValid; }
        }

        /// <summary>
        /// Parameterless so the designer can build the control; the public constructor chains here
        /// so the child controls exist before the container is stored.
        /// </summary>
        private SystemMemorySettingsEditor()
        {
            InitializeComponent();
        }

        public SystemMemorySettingsEditor(IModelContainer<SystemMemorySettings> modelContainer)
            : this()
        {
            if (modelContainer == null)
                throw new ArgumentNullException("modelContainer");

            _modelContainer = modelContainer;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Subscribed here and removed in DisposeInternal, which keeps the container from
            // holding a disposed panel.
            _modelContainer.ModelChanged += ModelContainerModelChanged;

            UpdateControls();
        }

        private void ModelContainerModelChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void UpdateControls()
        {
            try
            {
                // Any exception thrown while reading the model or filling a control skips the
                // remaining steps and marks the panel invalid.
                txtDataPath.Text = Settings.SystemMemoryDataPath;
                uTETrendingCycleTime.Text = Settings.SystemMemoryTrendingCycleTime.ToString();
                uTESystemMemoryCycleTime.Text = Settings.SystemMemoryCycleTime.ToString();
                cbSystemMemoryEnabled.Checked = Settings.SystemMemoryEnabled;
                // Applies the enabled state after the values, so the editors are greyed out while
                // still showing the stored settings.
                EnableSmControls(Settings.SystemMemoryEnabled);

                _systemMemoryValid = true;
            }
            catch
            {
                _systemMemoryValid = false;
            }
        }

        private void EnableSmControls(bool enable)
        {
            // Only toggles editing; values already in the model are kept when recording is
            // switched off.
            uTESystemMemoryCycleTime.Enabled = enable;
            uTETrendingCycleTime.Enabled = enable;
            txtDataPath.Enabled = enable;
        }

        private void TxtDataPathValueChanged(object sender, EventArgs e)
        {
            try
            {
                Settings.SystemMemoryDataPath = txtDataPath.Text;
                _systemMemoryValid = true;
            }
            catch
            {
                _systemMemoryValid = false;
            }
        }

        private void TxtDataPathEditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            using (var d = new FolderBrowserDialog
                        {
                            Description = "Select the directory that you want to use as the default data directoy.",
                            ShowNewFolderButton = true,
                            // Default to the My Computer folder.         
                            RootFolder = Environment.SpecialFolder.MyComputer
                        })
            {
                if (d.ShowDialog() != DialogResult.OK)
                    return;

                txtDataPath.Text = d.SelectedPath;
            }
        }

        private void UTeTrendingCycleTimeValueChanged(object sender, EventArgs e)
        {
            // Invariant format keeps parsing the same on every machine culture.
            var nf = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            try
            {
                // For example, "15" stores 15, while "-1" or "abc" throws and leaves the model
                // unchanged. The 1 to 1440 range shown on the label is not checked here.
                Settings.SystemMemoryTrendingCycleTime = Convert.ToUInt32(uTETrendingCycleTime.Text, nf);
                _systemMemoryValid = true;
            }
            catch
            {
                _systemMemoryValid = false;
            }
        }

        private void UTeSystemMemoryCycleTimeValueChanged(object sender, EventArgs e)
        {
            var nf = LocalizationUtil.GetNumberFormat(TargetLocale.Invariant);
            try
            {
                // Parsed like the trending time: "60" stores 60, and text that is not a whole
                // number of zero or more sets the panel invalid.
                Settings.SystemMemoryCycleTime = Convert.ToUInt32(uTESystemMemoryCycleTime.Text, nf);
                _systemMemoryValid = true;
            }
            catch
            {
                _systemMemoryValid = false;
            }
        }

        private void CbSystemMemoryEnabledCheckedChanged1(object sender, EventArgs e)
        {
            Settings.SystemMemoryEnabled = cbSystemMemoryEnabled.Checked;
            // Reads the value back from the model, so the editors follow whatever the model
            // actually stored.
            EnableSmControls(Settings.SystemMemoryEnabled);
        }

        private void DisposeInternal()
        {
            _modelContainer.ModelChanged -= ModelContainerModelChanged;
        }

        /// <summary>
        /// Both the designer components and the event subscription are released only on an explicit
        /// dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                DisposeInternal();
            }

            base.Dispose(disposing);
        }
    }
}
