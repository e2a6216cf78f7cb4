using System;
using System.Configuration;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Taldaza.Plugins.Common.Settings.Xml;

namespace RENLEZA.Win.UI.Common.Util.SplashScreen
{
    public class CtPanelSplashScreenViewModel : SplashScreenViewModel
    {
        private string _firstLine;
        private string _secondLine;
        private ImageSource _image;

        public string FirstLine
        {
            get
            {
                return _firstLine;
            }
            set
            {
                SetProperty(ref _firstLine, value);
            }
        }

        public string SecondLine
        {
            get
            {
                return _secondLine;
            }
            set
            {
                SetProperty(ref _secondLine, value);
            }
        }

        public ImageSource Image
        {
            get
            {
                return _image;
            }
            set
            {
                SetProperty(ref _image, value);
            }
        }

        public CtPanelSplashScreenViewModel()
        {
            SecondLine = string.Empty;
            FirstLine = string.Empty;
            this.CustomLogo = null;

            // Assigned to the field, so no change notification is raised; the custom branch below
            // may replace it.
            this._image = new BitmapImage(new Uri("pack://application:,,,/CT.Win.UI.Common;component/Resx/Images/SplashImage.png", UriKind.Absolute));

            var directoryPath = GetDirectoryPath();
 
            // Only the presence of CustomLogo.png switches to the custom background; without it,
            // SplashScreen.config is never read even if present.
            if (File.Exists(Path.Combine(directoryPath,"CustomLogo.png")))
            {
                this._image = new BitmapImage(new Uri("pack://application:,,,/CT.Win.UI.Common;component/Resx/Images/CustomSplashImage.png", UriKind.Absolute));
                // Loaded from an absolute file path built from the configured directory, unlike
                // the two backgrounds, which come from the application's packed resources.
                CustomLogo = new BitmapImage(new Uri(Path.Combine(directoryPath, "CustomLogo.png")));

                if (File.Exists(Path.Combine(directoryPath, "SplashScreen.config")))
                {
                    var lines = File.ReadAllLines(Path.Combine(directoryPath, "SplashScreen.config"));
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (i == 0)
                        {
                            this._firstLine = lines[i];
                        }
                        if (i == 1)
                        {
                            this._secondLine = lines[i];
                        }
                        if (i == 2)
                        {
                            this.Copyright = lines[i];
                        }
                        
                    }
                } 
            }
        }


        private string GetDirectoryPath()
        {
            const string TaldazaConfigSectionName = "taldaza-configuration";
            var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The direct cast throws InvalidCastException if the section exists under another
            // type; only an absent section reaches the check below.
            var configurationSection = (ConfigurationManagerSection)configuration.GetSection(TaldazaConfigSectionName);
            if (null == configurationSection)
            {
                throw new ArgumentException(string.Format("Configuration section {0} is not present.", TaldazaConfigSectionName));
            }

            return GetDefaultPath(configurationSection.TaldazaConfigurationFile);
        }

        private string GetDefaultPath(string configurationFilePath)
        {
            var mainConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // Path.Combine returns the second argument when it is rooted, so an absolute
            // configured path ignores the common application data folder. A relative one such as
            // Sub\file.xml yields the directory CommonAppData\Sub.
            var taldazaConfigurationPath = Path.Combine(mainConfigPath, configurationFilePath);
            var directory = Path.GetDirectoryName(taldazaConfigurationPath);

            // GetDirectoryName returns null for a root path such as C:\, which is rejected here.
            if (string.IsNullOrEmpty(directory))
            {
                throw new ArgumentException("Path to taldaza-configuration.xml file cannot be found.");
            }

            try
            {
                // Creating the directory is a side effect of building the view model; any failure,
                // such as access denied, is rethrown as ArgumentException naming the directory.
                Directory.CreateDirectory(directory);
            }
            catch (Exception exception)
            {
                throw new ArgumentException(string.Format("There was a problem with taldaza-configuration.xml path: {0}", directory), exception);
            }

            return directory;
        }

        /// <summary>
        /// Stays null unless CustomLogo.png exists in the configured directory.
        /// </summary>
        public ImageSource CustomLogo { get; set; }
    }
}
