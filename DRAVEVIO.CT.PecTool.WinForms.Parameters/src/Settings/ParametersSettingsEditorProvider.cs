/*
 * Supplies the authenticated-only settings editor for the parameters section. On construction it
 * registers the live section from the configuration manager, adds a copy of it as the working
 * copy, and binds the editor control to that copy. GetSettingsEditor creates the control lazily
 * and rebuilds it once it has been disposed. UpdateEditorUi rebinds an existing control to the
 * working copy. IsEditorValid reads its answer from the control that GetSettingsEditor created.
 */
using System.Windows.Forms;

using DRAVEVIO.CT.PecTool.WinForms.Parameters.Properties;

using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;

namespace DRAVEVIO.CT.PecTool.WinForms.Parameters.Settings
{
    /// <summary>
    /// Provides the parameters settings editor.
    /// </summary>
    public sealed class ParametersSettingsEditorProvider : SettingsEditorProviderBase
    {
        private ParametersSettings WorkingCopy
        {
            get
            {
                // Null until InitComponents has added a clone; after that it is the first clone.
                return ConfigurationClones.Count == 0
                    ? null
                    : (ParametersSettings) ConfigurationClones[0];
            }
        }

        public ParametersSettingsEditorProvider(ITaldazaConfigurationManager taldazaConfigurationManager)
            : base(taldazaConfigurationManager)
        {
            InitComponents();
        }

        public override string Id
        {
            get
            {
                return "DRAVEVIO.CT.PecTool.WinForms.Parameters";
            }
        }

        public override string Title
        {
            get
            {
                return Resources.SettingsTitle;
            }
        }

        public override string Category
        {
            get
            {
                return SettingsCategory.Parameters;
            }
        }

        public override bool RequiresAuthenticatedUser
        {
            get
            {
                return true;
            }
        }

        public override bool IsEditorValid()
        {
            return _editor.IsValid;
        }

        public override Control GetSettingsEditor()
        {
            // A disposing or disposed control cannot be shown again, so a new one is created and
            // bound to the working copy.
            if (_editor == null || _editor.Disposing || _editor.IsDisposed)
            {
                _editor = new ParametersSettingsEditor {Settings = WorkingCopy};
            }

            return _editor;
        }

        protected override void UpdateEditorUi()
        {
            if (_editor != null)
            {
                _editor.Settings = WorkingCopy;
            }
        }

        protected override void InitComponents()
        {
            // Get active settings
            var settings = (ParametersSettings) ConfigurationManager.Configurations[ParametersSettings.TaldazaPluginId];
            // The cast throws if the entry stored under this id is of another type.
            Configurations.Add(settings);

            // Create a clone of the active settings
            ConfigurationClones.Add(DocumentUtil.CreateCopy(settings));
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            // The control is disposed only while IsDisposing is true, and only after the base
            // cleanup has run.
            if (IsDisposing)
            {
                if (_editor != null) _editor.Dispose();
            }
        }

        protected override Control EditorControl
        {
            get { return _editor; }
        }

        private ParametersSettingsEditor _editor;
    }
}
