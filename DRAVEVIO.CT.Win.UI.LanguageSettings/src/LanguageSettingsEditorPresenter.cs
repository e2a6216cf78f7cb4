/*
 * Fills the language settings grid with the languages the application can show and keeps the
 * selection in step with the stored culture. The constructor checks its inputs, wraps the view's
 * grid in a bound grid handler and builds the list: English first, then one row per application
 * subfolder whose name parses as a culture. After binding, the culture read from the data store is
 * selected, and SaveCurrentCulture later writes the active row's culture back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using RENLEZA.Core.Util;
using RENLEZA.Win.UI.Common;
using RENLEZA.Win.UI.TouchPanel.Settings;


namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    public class LanguageSettingsEditorPresenter : ILanguageSettingsEditorPresenter
    {
        private readonly ILanguageSettingsDataStore _dataStore;

        private readonly BoundGridHandler<CultureInfoViewModel> _gridHandler;

        public LanguageSettingsEditorPresenter(ISettingsEditorView view, ILanguageSettingsDataStore dataStore)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (dataStore == null) throw new ArgumentNullException("dataStore");
            // This is checked up front because the grid handler built below wraps this grid.
            if (view.LanguagesGrid == null) throw new InvalidOperationException("LanguagesGrid in view cannot be null");
            _dataStore = dataStore;
            _gridHandler = new BoundGridHandler<CultureInfoViewModel>(view.LanguagesGrid);
            // This runs last because it binds through _gridHandler and reads the data store.
            InitCultureList();
        }

        private void InitCultureList()
        {

            // insert default culture english in list
            // every other must be a folder in ApplicationFolder
            var cultures = new List<CultureInfoViewModel> { new CultureInfoViewModel(new CultureInfo("en")) };

            var applicationFolder = FileUtil.GetApplicationFolder();
            var directoryInfo = new DirectoryInfo(applicationFolder);

            foreach (var dictInfo in directoryInfo.GetDirectories())
            {
                try
                {
                    // A folder name that CultureInfo rejects throws ArgumentException
                    // (CultureNotFoundException derives from it) and is skipped. For example, a
                    // folder named de adds German.
                    var cultureInfo = new CultureInfoViewModel(new CultureInfo(dictInfo.Name));
                    // Repeats are dropped by Name, so an en folder does not add a second English
                    // row.
                    if (cultures.Any(culture => culture.Name == cultureInfo.Name))
                        continue;
                    cultures.Add(cultureInfo);
                }
                catch (ArgumentException)
                {
                }

            }
            // bind from list
            _gridHandler.BindItems(cultures, true);

            // select current culture
            var currentCulture = _dataStore.ReadCurrentCulture();
            // Selection comes after binding because SetCurrentCulture searches the bound items.
            SetCurrentCulture(currentCulture);
        }


        /// <summary>
        ///     Saves the current selected culture.
        /// </summary>
        public void SaveCurrentCulture()
        {
            // With no active row, nothing is written and the stored culture stays unchanged.
            if (_gridHandler.ActiveItem != null)
            {
                _dataStore.WriteCurrentCulture(_gridHandler.ActiveItem.CultureInfo);
            }
        }

        /// <summary>
        ///     Sets the current culture.
        /// </summary>
        /// <param name="culfureInfo">The culture information.</param>
        public void SetCurrentCulture(CultureInfo culfureInfo)
        {
            // The program runs in a specific culture (en-US) where the list holds the language (en).
            var viewModel = _gridHandler.Items.FirstOrDefault(culture => culture.Name == culfureInfo.Name)
                ?? _gridHandler.Items.FirstOrDefault(culture => culture.Name == culfureInfo.Parent.Name);

            // For en-US the exact lookup fails and the parent en is found; if neither matches, the
            // selection is left as it was.
            if (viewModel != null)
            {
                _gridHandler.Select(viewModel);
            }
        }

        /// <summary>
        ///     Handles the move up.
        /// </summary>
        public void HandleMoveUp()
        {
            _gridHandler.MoveSelectionUp();
        }

        /// <summary>
        ///     Handles the move down.
        /// </summary>
        public void HandleMoveDown()
        {
            _gridHandler.MoveSelectionDown();
        }
    }
}
