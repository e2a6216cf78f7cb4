using System;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using FlashUtility.UI;
using RENLEZA.Win.UI.Common.MainTabs;
using Tabs.Tests;
using Xunit;

namespace Configurator.Tests
{
    public partial class FlashUtilityTabTests
    {
        // Flash Utility tab (093) on an online controller node, at the size of the main window's module panel: laid out from
        // its .resx, every control visible, sized and labelled.
        [Fact]
        public void FlashUtilityTabIsLaidOutAndLabelled()
        {
            var pecTarget = PECConfigurator.BL.Core.Target.PecTargetFactory.PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
            pecTarget.Open();
            var provider = new FlashUtilityProvider(new Lazy<IStatusControl>(() => new Status()), new Lazy<UpdateManager>(() => new UpdateManager(new PecTargetList(), new OperationRunner())));
            using (var form = new Form { ClientSize = new System.Drawing.Size(900, 680) })
            {
                var tab = (Control)provider.GetModule();
                tab.Dock = DockStyle.Fill;
                form.Controls.Add(tab);
                form.Show();
                ((IPecTargetSink<ICombinedPecTarget>)tab).UpdateView(new OnlinePec(pecTarget));
                Application.DoEvents();

                Assert.Empty(ScreenLayout.Faults(tab));
            }
        }
    }
}
