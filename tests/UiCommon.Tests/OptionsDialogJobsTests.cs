using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using DRAVEVIO.CT.Win.UI.LanguageSettings;
using RENLEZA.Core.Environment;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Tools > Application settings: Undo and Reset work on the page shown; Export writes the ticked configurations to a
    // file and Import puts the file's values back (the steps behind the file choosers).
    public class OptionsDialogJobsTests
    {
        private class LanguageStore : ILanguageSettingsDataStore
        {
            public CultureInfo Written;

            public CultureInfo ReadCurrentCulture()
            {
                return new CultureInfo("de");
            }

            public void WriteCurrentCulture(CultureInfo culture)
            {
                Written = culture;
            }
        }

        private static IContainer Build(TaldazaConfigurationManager settings)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(settings).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            var container = builder.Build();
            foreach (var section in container.Resolve<System.Collections.Generic.IEnumerable<ITaldazaConfiguration>>())
            {
                settings.Add(section, true);
            }
            return container;
        }

        private static string Active(LanguageSettingsEditor page)
        {
            return ((CultureInfoViewModel)page.LanguagesGrid.ActiveRow.ListObject).Name;
        }

        [Fact]
        public void UndoGoesBackToTheRunningLanguageAndResetToEnglish()
        {
            string german = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "de");
            CultureInfo running = Thread.CurrentThread.CurrentUICulture;
            bool made = !Directory.Exists(german); // a language is offered where the program has its folder
            Directory.CreateDirectory(german);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US"); // what the program's start makes of "en"
            try
            {
                using (var container = Build(new TaldazaConfigurationManager(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))))
                {
                    var store = new LanguageStore();
                    var page = new LanguageSettingsEditor();
                    using (var dialog = new ApplicationSettingsDialog(new ISettingsEditorProvider[] { new LanguageSettingsEditorProvider(page, store) },
                        container.Resolve<AppEnvironmentSettingsProvider>(), container.Resolve<ICTEnvironment>()))
                    {
                        dialog.Show();
                        var tree = (TreeView)dialog.Controls.Find("_treeView", true)[0];
                        tree.SelectedNode = tree.Nodes[0].Nodes[0];
                        var toolStrip = (ToolStrip)dialog.Controls.Find("_toolStrip", true)[0];
                        Assert.Equal("de", Active(page));

                        toolStrip.Items["tsbRevert"].PerformClick();
                        Assert.Equal("en", Active(page));

                        DataGridView grid = page.LanguagesGrid;
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((CultureInfoViewModel)r.DataBoundItem).Name == "de").Cells[0];
                        toolStrip.Items["tsbReset"].PerformClick();
                        Assert.Equal("en", Active(page));

                        ((Button)dialog.Controls.Find("btApply", true)[0]).PerformClick();
                        Assert.Equal("en", store.Written.Name);
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = running;
                if (made)
                {
                    Directory.Delete(german);
                }
            }
        }

        [Fact]
        public void ExportedSettingsAreImportedBackIntoTheTickedConfigurations()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var settings = new TaldazaConfigurationManager(Path.Combine(folder, "settings.xml"));
            try
            {
                using (var container = Build(settings))
                {
                    var environment = container.Resolve<ICTEnvironment>();
                    var dataPath = container.Resolve<ApplicationDataPathSettingsProvider>();
                    dataPath.Model.ApplicationDataPath = folder;
                    string file = Path.Combine(folder, "Settings.xml");
                    using (var list = new SettingsList())
                    {
                        list.ListItems(environment.Configuration.Configurations, true);
                        Assert.Contains(dataPath, list.CheckedItems);
                        environment.Configuration.ExportSettings(file, list.CheckedItems);
                    }

                    dataPath.Model.ApplicationDataPath = null;
                    var doc = new XmlDocument();
                    doc.Load(file);
                    using (var list = new SettingsList())
                    {
                        list.ListItems(doc, environment.Configuration.Configurations);
                        environment.Configuration.ImportSettings(file, list.CheckedItems);
                        environment.Configuration.Save(list.CheckedItems, true);
                    }

                    Assert.Equal(folder, container.Resolve<ApplicationDataPathSettingsProvider>().Model.ApplicationDataPath);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
