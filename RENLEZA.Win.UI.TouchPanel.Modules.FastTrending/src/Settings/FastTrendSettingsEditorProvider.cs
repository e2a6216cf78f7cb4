/*
 * Presents a fast-trend settings provider as a settings page that only authenticated users with
 * the trending options role may open. The constructor registers the supplied provider as the
 * original configuration and a document copy of it as the single clone. The editor control is
 * bound to that clone's model, so edits made in the control change the copy rather than the
 * supplied provider. The control is created on first request, rebuilt if it has been disposed, and
 * disposed along with this provider.
 */
using RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Properties;
using RENLEZA.Win.UI.TouchPanel.Modules.Trending;
using Taldaza.Plugins.Common.Settings.Xml;
using System;
using RENLEZA.Win.UI.TouchPanel.Settings;

namespace RENLEZA.Win.UI.TouchPanel.Modules.FastTrending.Settings
{
    /// <summary>
    /// TouchPanel's specific Setting Editor Provider for fast trending settings.
    /// </summary>
    public class FastTrendSettingsEditorProvider : SettingsEditorProviderBase
    {
        #region fields
        
        /// <summary>
        /// The original settings, added to Configurations by InitComponents; the editor is never
        /// bound to it directly.
        /// </summary>
        private readonly FastTrendSettingsProvider _fastTrendSettingsProvider;

        /// <summary>
        /// Null until GetSettingsEditor first runs, and replaced whenever the previous instance was
        /// disposed.
        /// </summary>
        private FastTrendSettingsEditor _editor;
        #endregion

        #region properties

        /// <inheritdoc/>
        public override string Id
        {
            get { return "CT.Win.UI.TouchPanel.Modules.FastTrending"; }
        }

        /// <inheritdoc/>
        public override string Title
        {
            get { return Resources.SettingsTitle; }
        }

        /// <inheritdoc/>
        public override string Category

        {
            get { return TrendingConstants.SettingsCategory; }
        }

        /// <inheritdoc/>
        public override bool RequiresAuthenticatedUser
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc/>
        public override string RequiredUserRole
        {
            get
            {
                return "Options: Trending";
            }
        }

        private FastTrendSettings WorkingCopy
        {
            get
            {
                // Model of the first clone, or null while no clone is registered, as happens
                // before InitComponents adds one.
                return ConfigurationClones.Count > 0 ? ((FastTrendSettingsProvider) ConfigurationClones[0]).Model : null;
            }
        }

        /// <inheritdoc/>
        protected override System.Windows.Forms.Control EditorControl
        {
            get { return _editor; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Standard Constructor. 
        /// </summary>
        /// <param name="taldazaConfigurationManager">See <see cref="SettingsEditorProviderBase"/>.</param>
        /// <param name="fastTrendSettingsProvider">Original fast trending settings.</param>
        /// <exception cref="ArgumentNullException">
        ///     Thrown in the event that <paramref name="fastTrendSettingsProvider"/> is null.
        /// </exception>
        public FastTrendSettingsEditorProvider(ITaldazaConfigurationManager taldazaConfigurationManager, FastTrendSettingsProvider fastTrendSettingsProvider)
            : base(taldazaConfigurationManager)
        {
            if (fastTrendSettingsProvider == null)
                throw new ArgumentNullException("fastTrendSettingsProvider");

            _fastTrendSettingsProvider = fastTrendSettingsProvider;
            // Must follow the field assignment because InitComponents reads
            // _fastTrendSettingsProvider; the override is sealed, so no subclass code runs from
            // this constructor call.
            InitComponents();
        }

        #endregion

        #region methods

        /// <inheritdoc/>
        public override bool IsEditorValid()
        {
            // Expects GetSettingsEditor to have created the editor already, since _editor is null
            // before then.
            return _editor.IsValid;
        }


        /// <inheritdoc/>
        public override System.Windows.Forms.Control GetSettingsEditor()
        {
            // A disposing or disposed control cannot be shown again, so a new one is built and
            // bound to the current working copy.
            if (_editor == null || _editor.Disposing || _editor.IsDisposed)
                _editor = new FastTrendSettingsEditor {Settings = WorkingCopy};

            return _editor;
        }

        /// <inheritdoc/>
        protected override void UpdateEditorUi()
        {
            // Before the first editor exists there is nothing to refresh; a later editor reads
            // WorkingCopy when it is created.
            if (_editor != null)
                _editor.Settings = WorkingCopy;
        }

        /// <inheritdoc/>
        protected sealed override void InitComponents()
        {
            // Register original configurations...
            Configurations.Add(_fastTrendSettingsProvider);

            // ...and clones of the original configurations.
            ConfigurationClones.Add(DocumentUtil.CreateCopy<FastTrendSettingsProvider>(_fastTrendSettingsProvider));
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // The editor is released only when IsDisposing is set, after the base class has done
            // its own cleanup.
            if (IsDisposing && _editor != null)
                _editor.Dispose();
        }

        #endregion
    }
}
