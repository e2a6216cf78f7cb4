using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComConfig.UI;
using DRAVEVIO.CT.PecTool.Core.Target;
using RENLEZA.Win.UI.Common.MainTabs;
using Xunit;

namespace Configurator.Tests
{
    [Collection("StandIn")] // SL_REDIRECT_FLASH and the current directory are set one test at a time
    public class ComConfigTabTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly StandIn _pec;

        public ComConfigTabTests(StandIn pec)
        {
            _pec = pec;
            _pec.Holds(ArchiveBuilder.Pec800Files());
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", null);
            using (var key = Extension("SOFTWARE\\DRAVEVIO\\ControlBuilderExtension\\"))
                key.DeleteValue("CBExtensionPath", false);
            Directory.Delete(_dir, true);
        }

        // ComConfig tab (044 on 091) on an online controller node with an SCP: "Generate" turns the chosen Excel workbook into
        // worksheet CSV files, the extension's converter makes the XML, which is checked against its XSD and transformed
        // by its XSLT into SCP.hwd beside the workbook (stamped by the CRC tool); "Download" sends the XML to the controller;
        // the reboot the tab then asks for restarts the controller.
        [Fact]
        public void ScpWorkbookIsTurnedIntoAHardwareDescriptionAndSentToTheController()
        {
            using (var key = Extension("SOFTWARE\\DRAVEVIO\\ControlBuilderExtension\\"))
                key.SetValue("CBExtensionPath", Built("bin/CBExtension")); // the stand-in extension folder the README names
            Directory.CreateDirectory(_dir + "/flash");
            Environment.SetEnvironmentVariable("SL_REDIRECT_FLASH", _dir + "/flash");
            File.WriteAllText(_dir + "/scp.xml",
                "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">" +
                "<Worksheet ss:Name=\"IO\"><Table><Row><Cell><Data>Signal</Data></Cell></Row><Row><Cell><Data>Fan</Data></Cell></Row></Table></Worksheet></Workbook>");

            _pec.Restart("--type \"PEC700\""); // the SCP download is offered for controllers other than the PEC800
            try
            {
                var pecTarget = PECConfigurator.BL.Core.Target.PecTargetFactory.PecTargetFactory.CreateFullFtpPecTarget("127.0.0.1");
                pecTarget.Open();
                using (var form = new Form())
                using (var messages = new System.Windows.Forms.Timer { Interval = 100 }) // an error the tab shows in a message box fails the test
                {
                    string shown = "";
                    messages.Tick += (s, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                        {
                            shown += box.Text + ": " + box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(box) + "|";
                            box.DialogResult = DialogResult.OK;
                        }
                    };
                    messages.Start();
                    var tab = (Control)new ComConfigProvider(new Lazy<IStatusControl>(() => new FlashUtilityTabTests.Status())).GetModule();
                    form.Controls.Add(tab);
                    form.Show();
                    ((IPecTargetSink<ICombinedPecTarget>)tab).UpdateView(new CombinedPecTarget(pecTarget));
                    var workbooks = (ComboBox)tab.Controls.Find("cmbSCPConfigFile", true).Single();
                    workbooks.SelectedIndex = workbooks.Items.Add(_dir + "/scp.xml"); // as Mono's browse dialog gives it

                    ((Button)tab.Controls.Find("btnSCPGenerate", true).Single()).PerformClick();
                    Assert.True(shown == "", shown);
                    var hwd = System.Xml.Linq.XDocument.Load(_dir + "/SCP.hwd"); // beside the workbook
                    Assert.Equal(new[] { "Signal", "Fan" }, hwd.Descendants("Cell").Select(c => c.Value));
                    Assert.NotNull(hwd.Root.Attribute("CRC"));

                    ((CheckBox)tab.Controls.Find("ckboxSCPReboot", true).Single()).Checked = false;
                    ((Button)tab.Controls.Find("btnSCPDownload", true).Single()).PerformClick();
                    for (var wait = Stopwatch.StartNew(); !Sent().Contains("<Cell>Fan</Cell>") && wait.Elapsed < TimeSpan.FromSeconds(20); Thread.Sleep(10))
                        Application.DoEvents();
                    Assert.Contains("<Cell>Fan</Cell>", Sent());

                    ComConfig.SCP.BL.UseCases.RebootTarget(System.Net.IPAddress.Loopback);
                    for (var wait = Stopwatch.StartNew(); !_pec.Calls.Contains("SOAP 19080 Reboot") && wait.Elapsed < TimeSpan.FromSeconds(10); Thread.Sleep(10)) { }
                    Assert.Contains("SOAP 19080 Reboot", _pec.Calls);
                }
            }
            finally
            {
                _pec.Restart("");
            }
        }

        // The key as 091 names and reads it (Mono keeps the values of a key opened under another spelling apart).
        private static Microsoft.Win32.RegistryKey Extension(string key)
        {
            return Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).CreateSubKey(key);
        }

        // The XML the controller received (sent gzipped), once it is complete.
        private string Sent()
        {
            try
            {
                using (var sent = new StreamReader(new System.IO.Compression.GZipStream(File.OpenRead(Path.Combine(_pec.Flash, "project/SCP_CIT_IO.xml")), System.IO.Compression.CompressionMode.Decompress)))
                    return sent.ReadToEnd();
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static string Built(string file)
        {
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/ComConfigConverters/" + file));
        }
    }
}
