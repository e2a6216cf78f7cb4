/*
 * Splash window for the control terminal. It merges the shared CtResources dictionary into the
 * application resources before InitializeComponent, so resource lookups in the markup resolve.
 */
using System;
using System.Windows;

namespace RENLEZA.Win.UI.Common.Util.SplashScreen
{
	/// <summary>
	/// Interaction logic for ControlTerminalSplashScreen.xaml
	/// </summary>
	public partial class ControlTerminalSplashScreen : Window
	{
		public ControlTerminalSplashScreen()
		{
			Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
			{
				Source = new Uri("/CT.Win.UI.Common;component/Util/SplashScreen/CtResources.xaml", UriKind.RelativeOrAbsolute)
			});
																 
			this.InitializeComponent();
		}
    }
}
