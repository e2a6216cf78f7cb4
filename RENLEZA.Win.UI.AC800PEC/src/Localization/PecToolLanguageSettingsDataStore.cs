using System.Globalization;
using DRAVEVIO.CT.Win.UI.LanguageSettings;
using RENLEZA.Win.UI.AC800PEC.Properties;

namespace RENLEZA.Framework.Localization
{
    /// <summary>
    /// Keeps the language chosen on the language settings page in the program's user setting
    /// ApplicationCulture, which <c>Program.Main</c> applies at the next start.
    /// </summary>
    public class PecToolLanguageSettingsDataStore : ILanguageSettingsDataStore
    {
        public CultureInfo ReadCurrentCulture()
        {
            return new CultureInfo(Settings.Default.ApplicationCulture);
        }

        public void WriteCurrentCulture(CultureInfo culture)
        {
            Settings.Default.ApplicationCulture = culture.Name;
            Settings.Default.Save();
        }
    }
}
