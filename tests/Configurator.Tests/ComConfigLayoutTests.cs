using System;
using System.Windows.Forms;
using ComConfig.UI;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common.MainTabs;
using Tabs.Tests;
using Xunit;

namespace Configurator.Tests
{
    [Collection("StandIn")]
    public class ComConfigLayoutTests
    {
        private readonly StandIn _pec;

        public ComConfigLayoutTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
        }

        // ComConfig tab (044) on an online controller node that offers the SCP download, at the size of the main window's
        // module panel: laid out from its .resx, both pages' controls visible, sized and labelled.
        [Fact]
        public void ComConfigTabIsLaidOutAndLabelled()
        {
            _pec.Restart("--type \"PEC700\"");
            try
            {
                var pecTarget = PECConfigurator.BL.Core.Target.PecTargetFactory.PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
                pecTarget.Open();
                using (var form = new Form { ClientSize = new System.Drawing.Size(900, 680) })
                {
                    var tab = (Control)new ComConfigProvider(new Lazy<IStatusControl>(() => new FlashUtilityTabTests.Status())).GetModule();
                    tab.Dock = DockStyle.Fill;
                    form.Controls.Add(tab);
                    form.Show();
                    ((IPecTargetSink<ICombinedPecTarget>)tab).UpdateView(new CombinedPecTarget(pecTarget));
                    var pages = (TabControl)tab.Controls.Find("tabControl1", true)[0];
                    Application.DoEvents();
                    Assert.Empty(ScreenLayout.Faults(tab));

                    pages.SelectedIndex = 1;
                    Application.DoEvents();
                    Assert.Empty(ScreenLayout.Faults(tab));
                }
            }
            finally
            {
                _pec.Restart("");
            }
        }
    }
}
