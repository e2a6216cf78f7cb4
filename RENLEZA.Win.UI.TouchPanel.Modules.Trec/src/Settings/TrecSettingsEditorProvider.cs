namespace RENLEZA.Win.UI.TouchPanel.Modules.Trec.Settings
{
    using RENLEZA.Win.UI.TouchPanel.Modules.Trec.Properties;
    using RENLEZA.Win.UI.TouchPanel.Settings;
    using Taldaza.Plugins.Common.Settings.Xml;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Transient recorder settings editor provider class.
    /// </summary>
    public sealed class TrecSettingsEditorProvider : SettingsEditorProviderBase
    {
        private readonly TrecSettingsProvider _trecSettingsProvider;
        private TrecSettingsEditor _editor;

        /// <summary>
        /// Gets the settings editor id.
        /// </summary>
        public override string Id
        {
            get { return "CT.Win.UI.TouchPanel.Modules.Trec"; }
        }

        /// <summary>
        /// Gets the tab title.
        /// </summary>
        public override string Title
        {
            get { return Resources.SettingsTitle; }
        }

        /// <summary>
        /// Gets the settings category.
        /// </summary>
        public override string Category
        {
            get { return Resources.SettingsCategory; }
        }

        /// <summary>
        /// Gets a value indicating whether authentication is required or not.
        /// </summary>
        public override bool RequiresAuthenticatedUser
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the required user role, if any.
        /// </summary>
        public override string RequiredUserRole
        {
            // *** R E M A R K ***
            // The reason for the string literal is that we *don't want to reference > CT.CM.Services.Panm
            get { return "Transient Recorder: Configure Recorder"; }
        }


        /// <summary>
        /// Gets the settings that is beeing worked on.
        /// </summary>
        private TrecSettings WorkingCopy
        {
            get { return ConfigurationClones.Count > 0 ? ((TrecSettingsProvider)ConfigurationClones[0]).Model : default(TrecSettings); }
        }

        /// <summary>
        /// Gets the settings editor control.
        /// </summary>
        protected override Control EditorControl
        {
            get { return _editor; }
        }


        /// <summary>
        /// Returns a value indicating the settings editor state.
        /// </summary>
        /// <returns>True if the state is valid, otherwise false.</returns>
        public override bool IsEditorValid()
        {
            // ** NOTE **
            // If this editor provider requires the operator to be authenticated in order to editing
            // and that flag is set, this check could be skipped.
            return _editor.IsValid;
        }

        // ---------------------------------------------------------------------
        //  Life cycle management
        // ---------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the <see cref="TrecSettingsEditorProvider"/> class.
        /// </summary>
        /// <param name="taldazaConfigurationManager">The TALDAZA configuration manager.</param>
        /// <param name="trecSettingsProvider">The settings.</param>
        public TrecSettingsEditorProvider(ITaldazaConfigurationManager taldazaConfigurationManager, TrecSettingsProvider trecSettingsProvider)
            : base(taldazaConfigurationManager)
        {
            if (trecSettingsProvider == null)
            {
                throw new ArgumentNullException("trecSettingsProvider");
            }

            _trecSettingsProvider = trecSettingsProvider;

            InitComponents();
        }

        /// <summary>
        /// Returns a settings editor control instance.
        /// </summary>
        /// <returns>A UI control instance.</returns>
        public override Control GetSettingsEditor()
        {
            if (_editor == null || _editor.Disposing || _editor.IsDisposed)
            {
                _editor = new TrecSettingsEditor { Settings = WorkingCopy };
            }

            return _editor;
        }

        /// <summary>
        /// Updates the UI with values from the working settings copy.
        /// </summary>
        protected override void UpdateEditorUi()
        {
            if (_editor != null)
            {
                _editor.Settings = WorkingCopy;
            }
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        protected override void InitComponents()
        {
            // Configurations collection.
            Configurations.Add(_trecSettingsProvider);

            // Create configuration clone(s).
            ConfigurationClones.Add(DocumentUtil.CreateCopy(_trecSettingsProvider));
        }

        /// <summary>
        /// Disposes the managed resources in the class.
        /// </summary>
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
