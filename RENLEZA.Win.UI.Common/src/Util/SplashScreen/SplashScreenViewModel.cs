using System.Globalization;
using System.Reflection;
using RENLEZA.Win.UI.Common.Properties;
using RENLEZA.Win.UI.ViewCommon.ViewModels;

namespace RENLEZA.Win.UI.Common.Util.SplashScreen
{
    public class SplashScreenViewModel : ViewModelBase
    {
        private string _version;
        private string _copyright;

        public SplashScreenViewModel()
        {
            _version = string.Format(CultureInfo.CurrentCulture, "{0} {1} {2} {3}", Resources.Release,
                Resources.ReleaseNumber,
                "(Build", Assembly.GetExecutingAssembly().GetName().Version + ")");
            _copyright = Resources.SplashCopyrightInfo;
        }

        public string Copyright
        {
            get
            {
                return _copyright;
            }
            set
            {
                SetProperty(ref _copyright, value);
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                SetProperty(ref _version, value, "Version");
            }
        }
    }
}
