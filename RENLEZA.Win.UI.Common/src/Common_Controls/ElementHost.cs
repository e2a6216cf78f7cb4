using System.Windows;
using System.Windows.Forms;

namespace RENLEZA.Win.UI.Common.Common_Controls
{
    /// <summary>
    /// Hosts a WPF view, bound to its view model, as a Windows Forms control filling its parent (e.g. a main tab).
    /// </summary>
    public class ElementHost : System.Windows.Forms.Integration.ElementHost
    {
        public ElementHost(FrameworkElement view, object viewModel)
        {
            view.DataContext = viewModel;
            Child = view;
            Dock = DockStyle.Fill;
        }
    }
}
