using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace DRAVEVIO.CT.Licensing.ServerIntegation.Settings
{
    /// <summary>Hosts a WPF view as a settings page of the (Windows Forms) options dialog.</summary>
    public class WpfSettingModuleHost : ElementHost
    {
        public WpfSettingModuleHost()
        {
            Dock = DockStyle.Fill;
        }

        public System.Windows.UIElement Content
        {
            get { return Child; }
            set { Child = value; }
        }
    }
}
