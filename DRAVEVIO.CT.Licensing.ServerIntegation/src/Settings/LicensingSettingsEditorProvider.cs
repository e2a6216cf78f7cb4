using System;
using DRAVEVIO.CT.Common.UI.Settings.NewWave;
using DRAVEVIO.CT.Licensing.ServerIntegation.Properties;
using DRAVEVIO.CT.Licensing.ServerIntegation.Settings.PasswordStore;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings
{
    /// <summary>
    ///     This class provides an editor for licensing settings. End users may change
    ///     these settings in the Settings module. The editor content is displayed
    ///     in the Settings module.
    /// </summary>
    public sealed class
        LicensingSettingsEditorProvider
        : BetterSettingsEditorProviderBase<LicensingSettingsModel, LicensingSettingsProvider>
    {
        /// <summary>
        ///     Initializes a new instance. This constructor takes a Section parameter which is
        ///     the configuration section containing the settings that can be changed by the editor.
        /// </summary>
        /// <param name="section">The Section containing the settings that can be changed by the editor.</param>
        public LicensingSettingsEditorProvider(LicensingSettingsProvider section)
            : base(section)
        {
        }

        public override string Category
        {
            get
            {
                return Resources.CategoryGeneral;
            }
        }

        public override string Id
        {
            get
            {
                return "LicensingSettingsEditorProvider";
            }
        }

        public override string Title
        {
            get
            {
                return Resources.LicensingModuleName;
            }
        }

        protected override ISettingsEditor CreateEditor()
        {
            return new SettingsEditor(new LicensingSettingsViewModel(this, new SecurePasswordStore()));
        }

        /// <summary>
        ///     An editor that is only a host for another view.
        /// </summary>
        private class SettingsEditor : SimpleSettingsEditor<WpfSettingModuleHost>
        {
            private readonly LicensingSettingsViewModel _settingsViewModel;

            private readonly LicensingSettingsView _view;

            public SettingsEditor(LicensingSettingsViewModel settingsViewModel)
            {
                if (settingsViewModel == null) throw new ArgumentNullException("settingsViewModel");
                _settingsViewModel = settingsViewModel;
                _view = new LicensingSettingsView {DataContext = _settingsViewModel};
            }

            protected override WpfSettingModuleHost CreateControl()
            {
                return new WpfSettingModuleHost {Content = _view};
            }

            public override bool IsValid()
            {
                return _settingsViewModel.IsValid();
            }

            protected override void DisposeManagedResources()
            {
                base.DisposeManagedResources();
                ((ViewModelBase) _settingsViewModel).Dispose();
                _view.Dispose();
            }
        }
    }
}
