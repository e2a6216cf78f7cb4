using System;
using System.IO;
using RENLEZA.Framework.Plugins.Environment;
using Taldaza.Plugins.Common.Settings.Xml;
using Xunit;

namespace Core.Tests
{
    // The application data folder the user chooses is stored with the settings and the data folders follow it.
    public class FrameworkSettingsTests
    {
        [Fact]
        public void DataFoldersFollowTheChosenApplicationDataPath()
        {
            string dir = Path.Combine(Path.GetTempPath(), "appdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "taldaza-configuration.xml");
                var chosen = new ApplicationDataPathSettingsProvider();
                var manager = new TaldazaConfigurationManager(file);
                manager.Add(chosen, true);
                chosen.Model.ApplicationDataPath = dir;
                manager.Save(chosen);

                var reloaded = new ApplicationDataPathSettingsProvider();
                Assert.True(new TaldazaConfigurationManager(file).Add(reloaded, true));
                var folders = new AppEnvironmentSettingsProvider(reloaded);
                Assert.Equal(Path.Combine(dir, "Export"), folders.GetExportFolder());
                Assert.False(reloaded.Model.IsSettingsRootFolderInvalid);

                reloaded.Model.ApplicationDataPath = Path.Combine(dir, "missing");
                Assert.NotEqual(reloaded.Model.ApplicationDataPath, folders.GetAppDataFolder());
                Assert.True(reloaded.Model.IsSettingsRootFolderInvalid);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
