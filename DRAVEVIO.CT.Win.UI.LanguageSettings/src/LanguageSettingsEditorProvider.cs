using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using RENLEZA.Framework.Plugins;
using Taldaza.Plugins.Common.Settings.Xml;

using RENLEZA.Win.UI.TouchPanel.Settings;

namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    public class LanguageSettingsEditorProvider : DisposableBase, ISettingsEditorProvider
    {
        private readonly Control _editorControl;
        private readonly LanguageSettingsEditorPresenter _presenter;

        public LanguageSettingsEditorProvider(ISettingsEditorView editorView, ILanguageSettingsDataStore dataStore)
        {
            if (editorView == null) throw new ArgumentNullException("editorView");
            if (dataStore == null) throw new ArgumentNullException("dataStore");
            _presenter = new LanguageSettingsEditorPresenter(editorView, dataStore);
            editorView.InitPresenter(_presenter);
            _editorControl = editorView as Control;
            if (_editorControl == null)
            {
                throw new InvalidOperationException("editorView need to be a Control");
            }
        }

        /// <summary>
        ///     Gets the unique id.
        /// </summary>
        /// <value>
        ///     The unique id.
        /// </value>
        public string Id
        {
            get { return "DRAVEVIO.CT.Win.UI.LanguageSettings.LanguageSettingsEditorProvider"; }
        }

        /// <summary>
        ///     Gets the menu title.
        /// </summary>
        /// <value>
        ///     The menu title.
        /// </value>
        public string Title
        {
            get { return Properties.Resources.Language_Settings; }
        }

        /// <summary>
        ///     Gets the tool tip to be shown when the provider menu item is hovered.<br/>
        ///     Note: if null is returned, the tool tip will be hidden.
        /// </summary>
        /// <value> 
        ///     The tool tip. 
        /// </value>
        public string ToolTip
        {
            get { return null; }
        }

        /// <summary>
        ///     Gets the category of the provider.
        /// </summary>
        /// <value>
        ///     The category.
        /// </value>
        public string Category
        {
            get { return String.Empty; }
        }

        /// <summary>
        ///     Gets a value indicating whether this setting editor may only be used by an authenticated user.
        /// </summary>
        /// <value>
        ///     <c>true</c> if requires an authenticated user; otherwise, <c>false</c>.
        /// </value>
        public bool RequiresAuthenticatedUser
        {
            get { return true; }
        }

        /// <summary>
        ///     Gets the role which is required to active this setting editor.
        /// </summary>
        /// <value>
        ///     The required user role.
        /// </value>
        public string RequiredUserRole
        {
            get { return "Options: General"; } 
        }

        /// <summary>
        ///     Gets a value indicating whether the settings editor has the option to reset to defaults.<br/>
        ///     Meaning the settings could be reset to values saved on disk on load from disk.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this settings editor has the option to reset to defaults; otherwise, <c>false</c>.
        /// </value>
        public bool IsResetSupported { get { return true; } }

        /// <summary>
        /// Resets the language to the current culture.
        /// </summary>
        public void Reset()
        {
            _presenter.SetCurrentCulture(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Resets the language to the invariant culture (English)).
        /// </summary>
        public void ResetToDefault()
        {
            _presenter.SetCurrentCulture(new CultureInfo("en"));
        }

        /// <summary>
        /// No validation implemented
        /// </summary>
        /// <returns>Always true for now</returns>
        public bool IsEditorValid()
        {
            return true;
        }

        /// <summary>
        ///     Gets the settings editor.
        /// </summary>
        /// <returns>The editor for the settings</returns>
        public Control GetSettingsEditor()
        {
            return _editorControl;
        }

        public IList<ITaldazaConfiguration> UpdateSettings()
        {
            _presenter.SaveCurrentCulture();

            return new List<ITaldazaConfiguration>();
        }
    }
}
