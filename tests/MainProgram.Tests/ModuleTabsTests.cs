using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.PecTool.Core;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Core.Environment;
using RENLEZA.Core.OfflineDataProcessing;
using RENLEZA.Framework.Plugins.Licensing;
using RENLEZA.Win.UI.AC800PEC;
using RENLEZA.Win.UI.AC800PEC.RegistryHandlers;
using RENLEZA.Win.UI.Common;
using Tabs.Tests;
using Xunit;

namespace MainProgram.Tests
{
    // The main window built from the program's container just behind the licence check, with the controller
    // stand-in added (as the project file holds it), online and selected: the module tabs get the panel the layout gives
    // them, each paints without an error, and the Parameters tab lists the controller's signals.
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class ModuleTabsTests
    {
        // Every module tab of the selected controller, chosen in turn, paints without an error raised, shown or logged
        [Fact]
        public void EveryModuleTabPaintsInThePanelTheLayoutGivesIt()
        {
            using (var window = new MainWindow())
            {
                var split = (SplitContainer)window.Form.Controls.Find("splitContainer2", true)[0];
                int tree = (int)new ComponentResourceManager(typeof(MainUserControl)).GetObject("splitContainer2.SplitterDistance");
                Assert.Equal(split.Width - tree - split.SplitterWidth, split.Panel2.Width);
                Assert.Empty(ScreenLayout.Faults(window.Form, "_tabControl")); // the window around the tabs (their screens are theirs)

                Assert.True(window.Tabs.TabCount > 0, string.Join("\n", window.Errors));
                foreach (TabPage page in window.Tabs.TabPages)
                {
                    window.Show(page);
                    using (var bitmap = new Bitmap(window.Tabs.Width, window.Tabs.Height))
                        window.Tabs.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    Assert.True(window.Errors.Count == 0, page.Text + ": " + string.Join("\n", window.Errors));
                }
            }
        }

        // Parameters tab: the connected controller's device hands it its parameters service; the list shows the controller's signal and value
        [Fact]
        public void ParametersTabListsTheControllersSignals()
        {
            using (var window = new MainWindow())
            {
                var page = window.Tabs.TabPages.Cast<TabPage>().Single(p => ((IModuleProvider)p.Tag).ModuleId == "PecTool/Parameters");
                window.Show(page);
                var tree = MainWindow.Descendants(page).OfType<TreeView>().Single();
                var list = MainWindow.Descendants(page).OfType<DataGridView>().Single();
                Func<DataGridViewRow> signal = () => list.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["Name"].Value == "Signal7");
                Assert.Contains(Nodes(tree.Nodes), node => { tree.SelectedNode = node; window.Pump(500); return signal() != null; }); // the signal's group
                string value = null;
                for (var wait = Stopwatch.StartNew(); value != "1.5" && wait.Elapsed < TimeSpan.FromSeconds(20); window.Pump(100))
                    value = signal() == null ? null : (string)signal().Cells["Value"].FormattedValue;
                Assert.Equal("1.5", value);
                Assert.True(window.Errors.Count == 0, string.Join("\n", window.Errors));
            }
        }

        /// <summary>
        /// Closes the main window as File > Exit does past its questions: update timer stopped, project tree cleaned up
        /// (it leaves the static controller list), form disposed. A window only disposed keeps both running.
        /// </summary>
        internal static void Close(MainForm form)
        {
            var content = form.Controls.OfType<MainUserControl>().SingleOrDefault();
            foreach (var step in content == null ? new string[0] : new[] { "WaitUntilUpdateManagerFinished", "CloseForm" })
                typeof(MainUserControl).GetMethod(step, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(content, null);
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        // The program's start, just behind the licence check (test code only: the product's licence source grants nothing here)
        /// <summary>
        /// Starts the controller stand-in over the flash folder on free ports (its SOAP port given back) and points the
        /// program's settings of the controller's FTP, SOAP and Telnet ports at them.
        /// </summary>
        internal static Process StartStandIn(string flash, out int soap)
        {
            soap = FreePort();
            int ftp = FreePort(), telnet = FreePort();
            Setting("LansaLin.Common.Properties.Settings, LansaLin.Util.Common.CommonSettings", "FtpPort", ftp);
            Setting("LansaLin.Common.Properties.Settings, LansaLin.Util.Common.CommonSettings", "SoapPort", soap - 1);
            Setting("LansaLin.DA.PecTelnet.Properties.Settings, LansaLin.DA.PecTelnet", "Port", telnet);
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/PecController/bin/Debug/PecController.exe"));
            var standIn = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --flash \"{1}\" --password PASSWORD_PLACEHOLDER --soap-port {2} --ftp-port {3} --telnet-port {4} --udp-port {5}",
                exe, flash, soap, ftp, telnet, FreePort())) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.StartsWith("PEC stand-in", standIn.StandardOutput.ReadLine());
            return standIn;
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void Setting(string settingsClass, string name, object value)
        {
            var settings = (System.Configuration.ApplicationSettingsBase)Type.GetType(settingsClass, true).GetProperty("Default").GetValue(null);
            settings[name] = value;
        }

        internal sealed class LicensedBootstraper : Bootstraper
        {
            protected override void RegisterSpecific(ContainerBuilder builder)
            {
                base.RegisterSpecific(builder);
                builder.RegisterInstance<IAvailabilitySource>(new Granted());
            }
        }

        private sealed class Granted : IAvailabilitySource
        {
            public bool IsAvailable(string key) { return true; }
        }

        /// <summary>
        /// The stand-in (signal 7 = 1.5) over a flash holding what a controller holds, and the main window with controller
        /// 127.0.0.1 on its SOAP port, selected once online. Errors raised on the UI thread, dialogs shown (closed) and
        /// log entries with an exception are kept in <see cref="Errors"/>.
        /// </summary>
        private sealed class MainWindow : IDisposable
        {
            private readonly string _flash = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            private readonly string _log = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            private readonly string _programLog;
            private readonly Process _standIn;
            private readonly Bootstraper _bootstraper = new LicensedBootstraper();
            private readonly System.Windows.Forms.Timer _dialogs = new System.Windows.Forms.Timer { Interval = 200 };
            public readonly List<string> Errors = new List<string>();
            public MainForm Form;
            public TabControl Tabs;

            public MainWindow()
            {
                UiThreadPosts.PostsToThisThread();
                Write("sys/release.txt", "5.1.1.4/77");
                Write("sys/config/ipTarget1.cfg", "127.0.0.1:ff000000");
                Write("sys/config/FpgaConfig.xml", "<Configuration><Header Name=\"fpga\" Descr=\"FPGA configuration\" /><Commands>"
                    + "<Command Routine=\"FPGA_WriteConfig\" Descr=\"\" Execute=\"1\" EvalRet=\"1\" Component=\"FPGA\" Arg0=\"0x1\" /></Commands></Configuration>");
                Write("sys/config/SoftwareConfig.xml", "<Configuration><Header Name=\"startup\" Descr=\"Software configuration\" /><Components>"
                    + "<Component Name=\"SYS\" Descr=\"System\" Installed=\"1\" /><Component Name=\"CIT\" Descr=\"ControlIT\" Installed=\"1\" /></Components><Commands>"
                    + "<Command Routine=\"AC_Init\" Descr=\"ControlIT\" Execute=\"1\" EvalRet=\"1\" Component=\"CIT\" Arg0=\"80\" Arg1=\"90\" /></Commands></Configuration>");
                Write("project/MSVersion.xml", "<MSVersion><Software><MSApp Description=\"Traction\" Version=\"1.2\"/></Software></MSVersion>");
                int soap;
                _standIn = StartStandIn(_flash, out soap);
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    client.UploadData("http://127.0.0.1:" + soap + "/", Encoding.UTF8.GetBytes(
                        "<?xml version=\"1.0\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><SetSignalValues xmlns=\"urn:pecv1-webservices\">"
                        + "<SigBaseInfo><uiGlobalId>7</uiGlobalId><dValue>1.5</dValue><eType>SoapDtDouble</eType></SigBaseInfo></SetSignalValues></soap:Body></soap:Envelope>"));
                }

                // the program's log goes to a file of this test while it runs (other test runs write to the shared one)
                var writer = Type.GetType("Microsoft.Practices.EnterpriseLibrary.Logging.Logger, Microsoft.Practices.EnterpriseLibrary.Logging", true).GetProperty("Writer").GetValue(null);
                var fileName = writer.GetType().GetProperty("FileName");
                _programLog = (string)fileName.GetValue(writer);
                fileName.SetValue(writer, _log);

                try { Open(soap); }
                catch { Dispose(); throw; }
            }

            private void Open(int soap)
            {
                _bootstraper.Init();
                var environment = _bootstraper.Resolve<ICTEnvironment>();
                var configuration = environment.DeviceRegistry.GetDeviceFactory("AC800-PEC").GetDefaultConfigurationWithoutOPC("AC800-PEC");
                configuration.DeviceId = configuration.DeviceName = "127.0.0.1";
                configuration.ConnectAtStartup = false;
                configuration.DeviceSettings.UpdateOrCreate("DeviceAddress", "127.0.0.1");
                configuration.DeviceSettings.UpdateOrCreate("SoapPortNumber", soap);
                environment.DeviceConfigurations.AddConfiguration(configuration, false);

                Application.ThreadException += OnThreadException;
                _dialogs.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToList())
                    {
                        Errors.Add("dialog: " + dialog.Text + " " + string.Join(" ", dialog.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog))));
                        dialog.Close();
                    }
                };
                _dialogs.Start();
                Form = _bootstraper.Resolve<MainForm>();
                Form.Show();
                Tabs = (TabControl)Form.Controls.Find("_tabControl", true)[0];
                var projectTree = (TreeView)Form.Controls.Find("treeView", true)[0];
                TreeNode controller = null;
                WaitFor("the controller in the project tree", () => (controller = Nodes(projectTree.Nodes).FirstOrDefault(n => n.Text == "127.0.0.1")) != null);
                WaitFor("the controller's device initialized", () => environment.DeviceRegistry.GetDeviceManager("127.0.0.1").IsInitialized);
                projectTree.SelectedNode = controller;
                Pump(2000);
            }

            private void OnThreadException(object sender, ThreadExceptionEventArgs e)
            {
                Errors.Add(e.Exception.ToString());
            }

            /// <summary>Selects the tab and lets it load and paint.</summary>
            public void Show(TabPage page)
            {
                Tabs.SelectedTab = page;
                Pump(1500);
                Form.Refresh();
                Pump(200);
            }

            /// <summary>Pumps the UI thread's messages for the given time; the log's entries with an exception become errors.</summary>
            public void Pump(int milliseconds)
            {
                for (var wait = Stopwatch.StartNew(); wait.ElapsedMilliseconds < milliseconds; Thread.Sleep(10))
                    Application.DoEvents();
                if (File.Exists(_log))
                {
                    Errors.AddRange(File.ReadAllText(_log).Split(new[] { "\n20" }, StringSplitOptions.None).Where(entry => entry.Contains("Exception")));
                    File.Delete(_log);
                }
            }

            private void WaitFor(string what, Func<bool> condition)
            {
                for (var wait = Stopwatch.StartNew(); !condition() && wait.Elapsed < TimeSpan.FromSeconds(40); )
                    Pump(50);
                Assert.True(condition(), what + "\n" + string.Join("\n", Errors));
            }

            public void Dispose()
            {
                try
                {
                    if (Form != null) Close(Form);
                    var controller = (IOnlineCombinedPecTarget)MainPecTargetList.GetInstance().Find("127.0.0.1");
                    if (controller != null)
                        new PecRegistryHandler(_bootstraper.Resolve<ICTEnvironment>(), MainPecTargetList.GetInstance(),
                            _bootstraper.Resolve<IOfflineDataProcessing>(), _bootstraper.Resolve<OperationRunner>()).Remove(controller);
                    _bootstraper.Dispose();
                }
                finally
                {
                    var writer = Type.GetType("Microsoft.Practices.EnterpriseLibrary.Logging.Logger, Microsoft.Practices.EnterpriseLibrary.Logging", true).GetProperty("Writer").GetValue(null);
                    writer.GetType().GetProperty("FileName").SetValue(writer, _programLog);
                    _dialogs.Dispose();
                    Application.ThreadException -= OnThreadException;
                    if (!_standIn.HasExited) _standIn.Kill();
                    _standIn.Dispose();
                    Directory.Delete(_flash, true);
                }
            }

            private void Write(string file, string text)
            {
                string path = Path.Combine(_flash, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, text);
            }

            public static IEnumerable<Control> Descendants(Control control)
            {
                return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
            }
        }
    }
}
