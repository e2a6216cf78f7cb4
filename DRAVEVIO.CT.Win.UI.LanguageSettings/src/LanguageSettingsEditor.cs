using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace DRAVEVIO.CT.Win.UI.LanguageSettings
{
    /// <summary>
    /// The language settings page: a grid of the languages the program can show; the selected row is
    /// the language the presenter saves.
    /// </summary>
    public partial class LanguageSettingsEditor : UserControl, ISettingsEditorView
    {
        private ILanguageSettingsEditorPresenter _presenter;

        public LanguageSettingsEditor()
        {
            InitializeComponent();
        }

        public void InitPresenter(ILanguageSettingsEditorPresenter presenter)
        {
            _presenter = presenter;
        }

        public UltraGrid LanguagesGrid
        {
            get { return _languagesGrid; }
        }
    }
}
