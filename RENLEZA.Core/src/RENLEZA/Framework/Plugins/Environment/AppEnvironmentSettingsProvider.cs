using System.IO;

namespace RENLEZA.Framework.Plugins.Environment
{
    /// <summary>
    /// The application's data folders: the data root (the folder chosen in the application data path settings,
    /// else the common application data folder of the program) and its export, temporary and configuration-files
    /// folders.
    /// </summary>
    public class AppEnvironmentSettingsProvider : IAppEnvironmentSettings
    {
        public const string ApplicationFolderName = "Control Terminal";

        private readonly ApplicationDataPathSettingsProvider _dataPathSettings;

        public AppEnvironmentSettingsProvider(ApplicationDataPathSettingsProvider dataPathSettings)
        {
            _dataPathSettings = dataPathSettings;
        }

        public string GetAppDataFolder()
        {
            ApplicationDataPathSettings settings = _dataPathSettings.Model;
            string folder = settings.ApplicationDataPath;
            settings.IsSettingsRootFolderInvalid = !string.IsNullOrEmpty(folder) && !Directory.Exists(folder);
            if (string.IsNullOrEmpty(folder) || settings.IsSettingsRootFolderInvalid)
            {
                folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), ApplicationFolderName);
            }
            settings.ApplicationDataPathResolved = folder;
            return folder;
        }

        public string GetExportFolder()
        {
            return Path.Combine(GetAppDataFolder(), "Export");
        }

        public string GetTempDataFolder()
        {
            return Path.Combine(GetAppDataFolder(), "Temp");
        }

        public string GetConfigFilesFolder()
        {
            return Path.Combine(GetAppDataFolder(), "Configuration");
        }
    }
}
