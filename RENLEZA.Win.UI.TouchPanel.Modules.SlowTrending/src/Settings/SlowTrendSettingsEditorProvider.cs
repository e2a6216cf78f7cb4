namespace RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Settings
{
    using System;
    using System.Windows.Forms;
    using RENLEZA.Devices.Services.SlowTrending;
    using RENLEZA.Framework.Plugins.Environment;
    using RENLEZA.Win.UI.Plugins.Editors;
    using RENLEZA.Win.UI.TouchPanel.Modules.SlowTrending.Properties;
    using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
    using RENLEZA.Win.UI.TouchPanel.Settings;
    using Taldaza.Plugins.Common.Settings.Xml;

    /// <summary>
    /// Settings tab of the slow trending: edits a working copy of the slow trend settings.
    /// </summary>
    public sealed class SlowTrendSettingsEditorProvider : SettingsEditorProviderBase
    {
        private readonly SlowTrendSettingsProvider _settingsProvider;
        private readonly AppEnvironmentSettingsProvider _appEnvironmentSettings;
        private readonly IEditorProvider _editorProvider;
        private SlowTrendSettingsEditor _editor;

        public override string Id
        {
            get { return "CT.Win.UI.TouchPanel.Modules.SlowTrending"; }
        }

        public override string Title
        {
            get { return Resources.ModuleName; }
        }

        public override string Category
        {
            get { return TrendingConstants.SettingsCategory; }
        }

        public override bool RequiresAuthenticatedUser
        {
            get { return true; }
        }

        public override string RequiredUserRole
        {
            get { return TrendingConstants.TrendingUserRole; }
        }

        private SlowTrendSettings WorkingCopy
        {
            get { return ConfigurationClones.Count > 0 ? ((SlowTrendSettingsProvider)ConfigurationClones[0]).Model : default(SlowTrendSettings); }
        }

        protected override Control EditorControl
        {
            get { return _editor; }
        }

        public override bool IsEditorValid()
        {
            return _editor.IsValid;
        }

        public SlowTrendSettingsEditorProvider(ITaldazaConfigurationManager taldazaConfigurationManager, SlowTrendSettingsProvider settingsProvider,
            AppEnvironmentSettingsProvider appEnvironmentSettings, IEditorProvider editorProvider)
            : base(taldazaConfigurationManager)
        {
            if (settingsProvider == null)
            {
                throw new ArgumentNullException("settingsProvider");
            }

            _settingsProvider = settingsProvider;
            _appEnvironmentSettings = appEnvironmentSettings;
            _editorProvider = editorProvider;
            InitComponents();
        }

        public override Control GetSettingsEditor()
        {
            if (_editor == null || _editor.Disposing || _editor.IsDisposed)
            {
                _editor = new SlowTrendSettingsEditor(_appEnvironmentSettings, _editorProvider) { Settings = WorkingCopy };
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
            Configurations.Add(_settingsProvider);
            ConfigurationClones.Add(DocumentUtil.CreateCopy(_settingsProvider));
        }

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            if (IsDisposing)
            {
                _editor?.Dispose();
            }
        }
    }
}
