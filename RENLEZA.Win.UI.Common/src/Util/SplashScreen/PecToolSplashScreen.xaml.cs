/*
 * Code-behind whose only logic is building the window's XAML layout when an instance is created.
 */
using RENLEZA.Framework.Interfaces;
using RENLEZA.Win.UI.ViewCommon.Views.ViewModel.Splash;

namespace RENLEZA.Win.UI.Common.Util.SplashScreen {
    /// <summary>
    /// Interaction logic for PecToolSplashScreen.xaml
    /// </summary>
    public partial class PecToolSplashScreen {
        public PecToolSplashScreen() {
            // Until this runs, named elements such as Version and ProgressBar are null.
            InitializeComponent();
        }
    }
}
