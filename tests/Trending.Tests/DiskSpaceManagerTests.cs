using System;
using System.IO;
using System.Reflection;
using RENLEZA.Core.Common.DSManager;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Util;
using RENLEZA.Framework.Plugins.Environment;
using RENLEZA.Win.UI.Plugins.Editors;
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

        // The settings page takes a limit typed with a zero decimal part, which its check accepts, on OK.
        [Fact]
        public void LowLimitTypedWithAZeroDecimalPartIsTakenOver()
        {
            var settings = new DiskSpaceManagerSettingsProvider().Model;
            using (SlowTrendingTests.BuildLikeTheProgram(Path.Combine(Path.GetTempPath(), "dsm-" + Guid.NewGuid().ToString("N")))) // the environment the editor (a CTUserControl) works in
            using (var editor = new DiskSpaceManagerSettingsEditor(new NoEditors()) { Settings = settings })
            {
                editor.Controls.Find("txtLowLimit", true)[0].Text = "50" + LocalizationUtil.GetNumberFormat(TargetLocale.UI).NumberDecimalSeparator + "0";
                Assert.True(editor.IsValid);

                editor.UpdateSettings();
            }
            Assert.Equal(50, settings.MinimumDiskFreeSpacePercentage);
        }

        private sealed class NoEditors : IEditorProvider
        {
            public INumericEditorDialog GetNumericEditorDialog(CTDataType dataType) { throw new NotSupportedException(); }
            public ITextEditorDialog GetTextEditorDialog() { throw new NotSupportedException(); }
            public IListEditorDialog GetListEditorDialog() { throw new NotSupportedException(); }
            public IExportLogsDialog GetExportLogsDialog(string targetFile, string description) { throw new NotSupportedException(); }
        }
    }
}
