using System;
using System.IO;
using System.Reflection;
using RENLEZA.Core.Common.DSManager;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.TouchPanel.DSManager;
using RENLEZA.Win.UI.TouchPanel.DSManager.Settings;
using Xunit;

namespace Trending.Tests
{
    public class DiskSpaceManagerTests
    {
        private class LogModule : ILoggingModule
        {
            public string GetLogDirectory() { return "Fast Trending"; }
        }

        private static string RunOnce(bool enabled, int lowLimit)
        {
            var root = Path.Combine(Path.GetTempPath(), "dsm-" + Guid.NewGuid().ToString("N"));
            var logs = Directory.CreateDirectory(Path.Combine(root, "Fast Trending")).FullName;
            File.WriteAllText(Path.Combine(logs, "a.log"), "12345");
            Directory.CreateDirectory(Path.Combine(logs, "group"));
            File.WriteAllText(Path.Combine(logs, "group", "b.log"), "12345");

            var dataPath = new ApplicationDataPathSettingsProvider();
            dataPath.Model.ApplicationDataPath = root;
            var settings = new DiskSpaceManagerSettingsProvider();
            settings.Model.Enabled = enabled;
            settings.Model.MinimumDiskFreeSpacePercentage = lowLimit;
            using (var dsm = new DiskSpaceManager(settings, new AppEnvironmentSettingsProvider(dataPath),
                       new[] { new Lazy<ILoggingModule>(() => new LogModule()) }))
            {
                typeof(DiskSpaceManager).GetMethod("OnTimerEvent", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dsm, new object[] { null, null });
            }
            return logs;
        }

        [Fact]
        public void BelowTheFreeSpaceLimitTheLogFilesAreDeleted()
        {
            var logs = RunOnce(true, 100);
            Assert.Empty(Directory.GetFiles(logs, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void DisabledManagerKeepsTheFiles()
        {
            var logs = RunOnce(false, 100);
            Assert.Equal(3, Directory.GetFileSystemEntries(logs, "*", SearchOption.AllDirectories).Length);
        }
    }
}
