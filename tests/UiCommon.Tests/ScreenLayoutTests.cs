using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.Win.UI.Editors.PecTool;
using RENLEZA.Core.Environment;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Framework.Plugins;
using RENLEZA.Win.UI.DataPointBrowser;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using RENLEZA.Win.UI.TouchPanel.Controls;
using Tabs.Tests;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Shared dialogs and the common controls they are made of, laid out from their .resx: every control sized
    // and inside its parent, none on another, buttons, labels and columns labelled.
    public class ScreenLayoutTests
    {
        private static IContainer Program(string settingsFile, params Action<ContainerBuilder>[] more)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(new TaldazaConfigurationManager(settingsFile)).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            foreach (var register in more) register(builder);
            return builder.Build();
        }

        // The data point browser: the group tree beside the list of the chosen group's data points, OK and Cancel below.
        [Fact]
        public void TheDataPointBrowserIsLaidOut()
        {
            var group = new DataPointGroup(1, "Drive");
            group.DataPointDescriptors.Add(new DataPointDescriptor(7) { Name = "speed", DataType = CTDataType.Int32 });
            using (var container = Program(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())))
            {
                container.Resolve<ICTEnvironment>();
                var root = new DataPointGroup(0, "Root");
                root.AddChildGroup(group, true);
                using (var dialog = new BrowserDialog("dev", root, new DataPointGroup(-2, "My groups")))
                {
                    dialog.Show();
                    dialog.SetGroup(group);
                    Application.DoEvents();

                    Assert.Empty(ScreenLayout.Faults(dialog));
                }
            }
        }

        // Export logs (from the trending tabs): remarks above the target file, OK and Cancel below.
        [Fact]
        public void TheExportLogsDialogIsLaidOut()
        {
            using (var dialog = (ExportLogsDialog)new PecToolEditorProvider().GetExportLogsDialog(Path.Combine(Path.GetTempPath(), "run1"), "first run"))
            {
                dialog.Show();
                Application.DoEvents();

                Assert.Empty(ScreenLayout.Faults(dialog));
            }
        }

        // Options > Device configuration: the list of configured devices, and its Configure... dialog.
        [Fact]
        public void TheDeviceConfigurationPageAndItsDeviceSettingsDialogAreLaidOut()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            List<string> pageFaults = null, dialogFaults = null;
            using (var container = Program(file, b => b.RegisterType<DeviceStartTests.Factory>().As<IDeviceFactory>()))
            using (var form = new Form { ClientSize = new System.Drawing.Size(560, 400) })
            {
                var settings = container.Resolve<ITaldazaConfigurationManager>();
                foreach (var section in container.Resolve<IEnumerable<ITaldazaConfiguration>>()) settings.Add(section, true);
                var environment = container.Resolve<ICTEnvironment>();
                environment.DeviceConfigurations.AddConfiguration(new DeviceStartTests.Configuration { DeviceId = "pec-1", DeviceName = "pec-1", DeviceManagerId = "fake" }, false);
                DeviceInitializer.InitDevices(null, environment);
                var page = new DeviceConfigurationSettings { Dock = DockStyle.Fill };
                form.Controls.Add(page);
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<DeviceSettingsDialog>().FirstOrDefault();
                    if (dialog != null && dialogFaults == null) { dialogFaults = ScreenLayout.Faults(dialog); dialog.Close(); }
                };
                form.Shown += (sender, args) => form.BeginInvoke(new Action(() =>
                {
                    // the device managers' IsOfflineController is a column the binding adds: the designer's band has none
                    pageFaults = ScreenLayout.Faults(form, "IsOfflineController");
                    timer.Start();
                    page.ItemHandler.SelectIndex(0);
                    page.GetType().GetMethod("ConfigureDeviceToolStripMenuItemClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
                    timer.Dispose();
                    form.Close();
                }));
                form.ShowDialog(); // the Options dialog is modal
            }
            File.Delete(file);

            Assert.Empty(pageFaults);
            Assert.Empty(dialogFaults);
        }

        // The list editor dialog (the event settings' pickers).
        [Fact]
        public void TheListEditorDialogIsLaidOut()
        {
            using (var dialog = new PecToolEditorProvider().GetListEditorDialog())
            {
                dialog.ListEditor.Items = Enum.GetNames(typeof(DayOfWeek));
                ((Form)dialog).Show();
                Application.DoEvents();

                Assert.Empty(ScreenLayout.Faults((Form)dialog));
            }
        }

        // The touch-panel fields as dialogs place them: a label beside its editor (and its button), a name beside its value.
        [Fact]
        public void ATextFieldAndAPairedLabelShowTheirLabelBesideTheirValue()
        {
            using (var form = new Form { ClientSize = new System.Drawing.Size(400, 80) })
            {
                var field = new PanelTextBox { Name = "field", LabelText = "Interval", Text = "100", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(300, 22) };
                var pair = new PairedLabel { Name = "pair", NameLabelText = "Buffer", ValueLabelText = "4096", Location = new System.Drawing.Point(12, 40), Size = new System.Drawing.Size(300, 22) };
                form.Controls.Add(field);
                form.Controls.Add(pair);
                form.Show();
                Application.DoEvents();

                Assert.Empty(ScreenLayout.Faults(form));
                Assert.Equal(field.LabelWidth, field.TextEditor.Left);
            }
        }
    }
}
