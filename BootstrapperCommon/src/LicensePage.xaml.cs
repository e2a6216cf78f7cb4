/*
 * Shows licence text in the page's embedded browser and goes back when the button is clicked; one
 * constructor changes the button's hover colour.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;

namespace BootstrapperCommon
{
    /// <summary>
    /// Interaction logic for LicensePage.xaml
    /// </summary>
    public partial class LicensePage : Page
    {
        public LicensePage()
        {
            InitializeComponent();
        }
        public LicensePage(Color c)
        {
            InitializeComponent();
            // The leave fade must start where the enter fade ends, so both take c; the named
            // animations exist only after InitializeComponent.
            _colorAnimationEnter.To = c;
            _colorAnimationLeave.From = c;
        }
        public LicensePage(string text)
        {
            InitializeComponent();
            _webBrowser.NavigateToString(text);
        }
        public void NavigateToText(string text)
        {
            // The text is rendered as HTML markup.
            _webBrowser.NavigateToString(text);
        }


        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }
    }
}
