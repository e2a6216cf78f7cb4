using System.Windows.Forms;
using RENLEZA.Win.UI.AC800PEC;
using RENLEZA.Win.UI.Modules.Configurator;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Xunit;

namespace MainProgram.Tests
{
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class SettingsAndIoRebootTests
    {
        // Tools > Application settings of the program's start: the dialog lists the pages of every plug-in found
        [Fact]
        public void ProgramOptionsDialogListsThePagesOfThePlugins()
        {
            var bootstraper = new Bootstraper();
            try
            {
                bootstraper.Init();
                using (var dialog = bootstraper.Resolve<ApplicationSettingsDialog>())
                {
                    dialog.Show();
                    var tree = (TreeView)dialog.Controls.Find("_treeView", true)[0];
                    Assert.Contains(tree.Nodes.Find("RENLEZA.Win.PlugIns.SystemMemory.SystemMemorySettingsProvider", true), n => n.Text == "System Memory");
                }
            }
            finally
            {
                bootstraper.Dispose();
            }
        }

        // Controller > Reboot IO devices: the dialog shows the controller's active links ticked and returns the ticked ones
        [Fact]
        public void IoRebootDialogReturnsTheTickedLinks()
        {
            using (var form = new LinkForm(0x5))
            {
                form.Show();
                Assert.Equal(0x5u, form.GetLink());
            }
        }
    }
}
