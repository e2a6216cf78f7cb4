using System.Globalization;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.Win.UI.LanguageSettings;
using RENLEZA.Core.Environment;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.DeviceConfiguration.TouchPanel;
using Taldaza.Plugins.Common.Settings.Xml;
using RENLEZA.Win.UI.TouchPanel.Settings;
using RENLEZA.Win.UI.TouchPanel.Violet.Settings;
using Xunit;

namespace MainProgram.Tests
{
    [Collection("CTEnvironmentPlugin.Instance")] // one program environment at a time
    public class OptionsDialogTests
    {
        private class LanguageStore : ILanguageSettingsDataStore
        {
            public CultureInfo Written;

            public CultureInfo ReadCurrentCulture()
            {
                return new CultureInfo("en");
            }

            public void WriteCurrentCulture(CultureInfo culture)
            {
                Written = culture;
            }
        }

        // Tools > Application settings: the pages open (device configuration, language, data path), OK saves what they hold
        [Fact]
        public void OptionsPagesOpenAndOkSavesWhatTheyHold()
        {
            var settingsFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            var settings = new TaldazaConfigurationManager(settingsFile);
            var builder = new ContainerBuilder();
            builder.RegisterInstance(settings).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            using (var container = builder.Build())
            {
                // as the program's settings manager does at start: it takes in every configuration section
                foreach (var section in container.Resolve<System.Collections.Generic.IEnumerable<ITaldazaConfiguration>>())
                {
                    settings.Add(section, true);
                }
                var store = new LanguageStore();
                var language = new LanguageSettingsEditorProvider(new LanguageSettingsEditor(), store);
                var devices = new DeviceSettingsProvider(settings, () => new DeviceConfigurationSettings());
                var dataPath = new ApplicationDataPathSettingsEditoProvider(settings, container.Resolve<ApplicationDataPathSettingsProvider>());
                using (var dialog = new ApplicationSettingsDialog(new ISettingsEditorProvider[] { devices, language, dataPath },
                    container.Resolve<AppEnvironmentSettingsProvider>(), container.Resolve<ICTEnvironment>()))
                {
                    dialog.Show();
                    var tree = (TreeView)dialog.Controls.Find("_treeView", true)[0];
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Assert.NotEmpty(dialog.Controls.Find("deviceList", true));
                    tree.SelectedNode = tree.Nodes[1].Nodes[0];
                    Assert.NotEmpty(dialog.Controls.Find("_folderBrowserEditor", true));
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    ((Button)dialog.Controls.Find("btApply", true)[0]).PerformClick();

                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Equal("en", store.Written.Name);
                    Assert.Contains(ApplicationDataPathSettingsProvider.Id, System.IO.File.ReadAllText(settingsFile));
                }
            }
        }
    }
}
