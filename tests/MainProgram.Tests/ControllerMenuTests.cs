using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using PECConfigurator.BL.Core.Target.PecTargetFactory;
using RENLEZA.Win.UI.AC800PEC;
using RENLEZA.Win.UI.AC800PEC.Installer;
using RENLEZA.Win.UI.AC800PEC.Installer.Presenters;
using Xunit;

namespace MainProgram.Tests
{
    // The controller node's menu and File > Exit, in the main window of the program's start.
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class ControllerMenuTests
    {
        // Download (firmware, Simulink) with "Stop applications and reboot": the update manager announces the download
        // to the main window's status panel, which shows no error box for it
        [Fact]
        public void DownloadWithRebootShowsNoStatusBarError()
        {
            var bootstraper = new Bootstraper();
            try
            {
                bootstraper.Init();
                using (var mainForm = bootstraper.Resolve<MainForm>())
                {
                    mainForm.Show();
                    var args = new ArgumentsDownload(PecTargetFactory.CreateZipPecTarget(Path.Combine(Path.GetTempPath(), "t34.zip")),
                        PecTargetFactory.CreateFtpOnlyPecTarget("127.0.0.1"), true, false, true, true);
                    var download = new Thread(() => bootstraper.Resolve<UpdateManager>().Download(args));
                    var boxes = Answer(() =>
                    {
                        download.Start();
                        ProjectTreeJobTests.Pump(() => !download.IsAlive, 60);
                    });
                    Assert.DoesNotContain("Status bar error", boxes);
                    ModuleTabsTests.Close(mainForm);
                }
            }
            finally
            {
                bootstraper.Dispose();
            }
        }

        // Simulink download with no archive: "Please select an archive.", OK, and Select Archive is offered again
        [Fact]
        public void SelectArchiveIsOfferedAgainAfterARefusedAction()
        {
            var presenter = new SimulinkDownloadPresenter(MainPecTargetList.GetInstance(), new UpdateManager(MainPecTargetList.GetInstance(), new OperationRunner()));
            using (var form = new InstallerForm(presenter))
            {
                form.Show();
                Assert.Contains("Please select an archive.", Answer(presenter.Execute));
                Assert.True(form.buttonNewSelArchive.Enabled);
            }
        }

        // File > Exit with the Controllers node selected (its module tabs hidden): the program's container ends cleanly
        [Fact]
        public void ExitWithTheControllersNodeSelectedEndsCleanly()
        {
            var bootstraper = new ModuleTabsTests.LicensedBootstraper();
            bootstraper.Init();
            var mainForm = bootstraper.Resolve<MainForm>();
            mainForm.Show();
            var tree = (TreeView)mainForm.Controls.Find("treeView", true)[0];
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Controllers");
            Application.DoEvents();
            Assert.True(((TabControl)mainForm.Controls.Find("_tabControl", true)[0]).TabCount < bootstraper.Resolve<IEnumerable<RENLEZA.Win.UI.Common.IModuleProvider>>().Count());
            ModuleTabsTests.Close(mainForm);
            bootstraper.Dispose();
        }

        // Runs the action while a timer presses OK on each message box shown; gives back their texts and titles
        private static List<string> Answer(Action action)
        {
            var shown = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        shown.Add(box.Text);
                        shown.AddRange(box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                        box.Controls.OfType<Button>().First().PerformClick();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
