using System.Globalization;

namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    public interface ILanguageSettingsDataStore
    {
        /// <summary>
        ///     Reads the current culture from data store.
        /// </summary>
        /// <returns> </returns>
        CultureInfo ReadCurrentCulture();

        /// <summary>
        /// Writes the current culture to data store.
        /// </summary>
        /// <param name="culture">The culture.</param>
        void WriteCurrentCulture(CultureInfo culture);
    }


    public interface ILanguageSettingsEditorPresenter
    {
        /// <summary>
        ///     Handles the move up.
        /// </summary>
        void HandleMoveUp();

        /// <summary>
        ///     Handles the move down.
        /// </summary>
        void HandleMoveDown();
    }
}
