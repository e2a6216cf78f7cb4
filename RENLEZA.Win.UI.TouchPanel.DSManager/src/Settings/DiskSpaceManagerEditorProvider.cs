/*
 * Supplies the settings page for the disk space manager. InitComponents records the shared
 * settings provider as the live configuration and a copy of it as the working clone. The editor
 * control is bound to the clone's model, so edits stay off the live settings until UpdateSettings
 * pushes the control's values and lets the base class process the configurations. The control is
 * created on first request and reused afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENLEZA.Win.UI.Plugins.Editors;
using RENLEZA.Win.UI.TouchPanel.DSManager.Properties;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.TouchPanel.DSManager.Settings
{
    public sealed class DiskSpaceManagerEditorProvider : SettingsEditorProviderBase
    {
        private readonly IEditorProvider _editorProvider;
        private readonly DiskSpaceManagerSettingsProvider _settingsProvider;
        private DiskSpaceManagerSettingsEditor _editor;

        public DiskSpaceManagerEditorProvider(
            ITaldazaConfigurationManager taldazaConfigurationManager,
            IEditorProvider editorProvider,
            DiskSpaceManagerSettingsProvider settingsProvider) : base(taldazaConfigurationManager)
        {
             _editorProvider = editorProvider ?? throw new ArgumentNullException(nameof(editorProvider));
             _settingsProvider = settingsProvider ?? throw new ArgumentNullException(nameof(settingsProvider));
             // Called from the constructor, so the clone holds the settings as they are when this
             // provider is created.
             InitComponents();
        }

        #region ISettingsEditorProvider core

        public override string Id => "CT.Win.UI.TouchPanel.DSManager";

        public override string Category => SettingsCategory.Application;

        public override string Title => Resources.SettingsEditor_Title;
        public override string ToolTip => Resources.SettingsEditor_ToolTip;
        public override string RequiredUserRole => "Options: Application";
        public override bool RequiresAuthenticatedUser => true;

        /// <summary>
        /// Null when no clone has been added; otherwise the model of the first clone, which
        /// InitComponents adds.
        /// </summary>
        private DiskSpaceManagerSettings WorkingCopy => ConfigurationClones.Count == 0 ? null : ((DiskSpaceManagerSettingsProvider) ConfigurationClones[0]).Model;

        protected override Control EditorControl => _editor;

        #endregion

        #region SettingsEditorProviderBase

        public override IList<ITaldazaConfiguration> UpdateSettings()
        {
            // Copies the control's values into the working copy before the base class handles the
            // configurations.
            _editor?.UpdateSettings();
            return base.UpdateSettings();
        }

        protected override void UpdateEditorUi()
        {
            if (_editor != null)
            {
                _editor.Settings = WorkingCopy;
            }
        }

        public override void Reset()
        {
            // ResetToDefault delegates here, so both work only through the editor control and do
            // nothing before that control exists.
            _editor?.Reset();
        }

        public override void ResetToDefault()
        {
            Reset();
        }

        protected override void InitComponents()
        {
            Configurations.Add(_settingsProvider);
            ConfigurationClones.Add(DocumentUtil.CreateCopy(_settingsProvider));
        }

        public override Control GetSettingsEditor()
        {
            if (_editor == null)
            {
                _editor = new DiskSpaceManagerSettingsEditor(_editorProvider);
            }

            _editor.Settings = WorkingCopy;
            return _editor;
        }

        public override bool IsEditorValid()
        {
            // Relies on GetSettingsEditor having created the control first.
            return _editor.IsValid;
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // The control is disposed only during an explicit dispose, and only if it was ever
            // created.
            if (IsDisposing && _editor != null)
            {
                _editor.Dispose();
            }
        }

        #endregion
    }
}
