using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    public interface ISettingsEditorView
    {
        /// <summary>
        ///     Inits the presenter.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        void InitPresenter(ILanguageSettingsEditorPresenter presenter);


        /// <summary>
        ///     Gets the languages grid.
        /// </summary>
        /// <value>
        ///     The languages grid.
        /// </value>
        UltraGrid LanguagesGrid { get; }
    }
}
