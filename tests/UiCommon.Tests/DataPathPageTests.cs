using System.IO;
using System.Windows.Forms;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using RENLEZA.Framework.Plugins;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.Violet.Settings;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace UiCommon.Tests
{
    // Options > settings root folder: a stored folder that no longer exists is shown with the warning and the folder used
    // instead, and the page is not valid until the user picks a folder that exists; Apply stores that folder.
    public class DataPathPageTests
    {
        [Fact]
        public void AMissingFolderIsWarnedAboutUntilAnExistingOneIsPicked()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            var settings = new TaldazaConfigurationManager(Path.Combine(folder, "settings.xml"));
            var builder = new ContainerBuilder();
            builder.RegisterInstance(settings).As<ITaldazaConfigurationManager>();
            builder.RegisterModule(new CtCorePluginsModule());
            builder.RegisterModule(new UserManagerPlugin());
            try
            {
                using (var container = builder.Build())
                using (var form = new Form())
                {
                    var dataPath = container.Resolve<ApplicationDataPathSettingsProvider>();
                    dataPath.Model.ApplicationDataPath = Path.Combine(folder, "gone");
                    string used = container.Resolve<AppEnvironmentSettingsProvider>().GetAppDataFolder(); // the program's start

                    var page = new ApplicationDataPathSettingsEditoProvider(settings, dataPath);
                    form.Controls.Add(page.GetSettingsEditor());
                    form.Show();
                    var warning = form.Controls.Find("lblWarningDescription", true)[0];
                    Assert.True(warning.Visible);
                    Assert.Equal(used, form.Controls.Find("lblDefaultPath", true)[0].Text);
                    Assert.False(page.IsEditorValid());

                    var browser = (RENLEZA.Win.UI.Editors.TouchPanel.EditorControls.FolderBrowserEditor)form.Controls.Find("_folderBrowserEditor", true)[0];
                    browser.FolderName = folder;
                    Assert.True(page.IsEditorValid());
                    page.UpdateSettings();
                    Assert.Equal(folder, dataPath.Model.ApplicationDataPath);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
