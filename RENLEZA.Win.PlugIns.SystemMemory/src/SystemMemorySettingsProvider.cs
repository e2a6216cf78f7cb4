/*
 * Registers the System Memory settings as an editor page in the general category, open to users
 * who are not authenticated. CreateEditor passes the provider itself as the settings container to
 * the nested Editor. Editor builds a SystemMemorySettingsEditor control over that same container,
 * so the control edits the model this provider holds. Page validity is then taken from that
 * control.
 */
namespace RENLEZA.Win.PlugIns.SystemMemory
{
    using DRAVEVIO.CT.Common.UI.Settings.NewWave;
    using RENLEZA.Framework.Plugins;
    using RENLEZA.Win.PlugIns.SystemMemory.Properties;
    using RENLEZA.Win.PlugIns.SystemMemory.Settings;
    using RENLEZA.Win.UI.TouchPanel.Settings;

    public sealed class SystemMemorySettingsProvider : BetterSettingsEditorProviderBase<SystemMemorySettings, SystemMemoryConfigurationSection>
    {
        /// <inheritdoc />
        public override string Id
        {
            get { return "CT.Win.PlugIns.SystemMemory"; }
        }

        /// <inheritdoc />
        public override string Title
        {
            get { return Resources.SettingsTitleSystemMemory; }
        }

        /// <inheritdoc />
        public override bool RequiresAuthenticatedUser
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override string Category
        {
            get { return SettingsCategory.General; }
        }

        public SystemMemorySettingsProvider(SystemMemoryConfigurationSection section)
            : base(section)
        {
        }

        protected override ISettingsEditor CreateEditor()
        {
            // This compiles only because the provider, through its base class, is an
            // IModelContainer<SystemMemorySettings>, which is what Editor requires.
            return new Editor(this);
        }

        private class Editor : SimpleSettingsEditor<SystemMemorySettingsEditor>
        {
            private readonly IModelContainer<SystemMemorySettings> _settingsContainer;

            /// <summary>
            /// A null container is refused at construction, so CreateControl never builds a control
            /// without a model source.
            /// </summary>
            public Editor(IModelContainer<SystemMemorySettings> settingsContainer)
            {
                if (settingsContainer == null)
                {
                    throw new System.ArgumentNullException("settingsContainer");
                }

                _settingsContainer = settingsContainer;
            }

            protected override SystemMemorySettingsEditor CreateControl()
            {
                return new SystemMemorySettingsEditor(_settingsContainer);
            }

            public override bool IsValid()
            {
                // While no control exists, the editor reports itself valid; once a control exists,
                // its IsValid decides.
                return UiControlInternal == null || UiControlInternal.IsValid;
            }
        }
    }
}
