using System.IO;
using System.Linq;
using DRAVEVIO.CT.HelpManager;
using DRAVEVIO.CT.HelpManager.Providers;
using RENLEZA.Framework.Plugins.Licensing;
using Xunit;

namespace UiCommon.Tests
{
    public class HelpManagerTests
    {
        private class Licences : IAvailabilitySource
        {
            private readonly string[] _refused;

            public Licences(params string[] refused)
            {
                _refused = refused;
            }

            public bool IsAvailable(string key)
            {
                return !_refused.Contains(key);
            }
        }

        private static string SyncHelpFolder(IAvailabilitySource licences)
        {
            return new ChmUserManualManager(new LicensedUserManualProvider(new UserManualProvider(), licences)).GetURI().LocalPath;
        }

        private static string[] ManualParts(string folder)
        {
            return Directory.GetFiles(folder, "*.chm").Select(Path.GetFileNameWithoutExtension).ToArray();
        }

        [Fact]
        public void LicensedManualPartsAreWrittenAndPartsThatLostTheirLicenceAreDeleted()
        {
            var folder = SyncHelpFolder(new Licences());
            try
            {
                var all = ManualParts(folder);
                Assert.Contains("AC800PECToolUserManual", all);
                Assert.Contains("FastTrending", all);

                SyncHelpFolder(new Licences("PecTool/FastTrending"));
                var afterLoss = ManualParts(folder);
                Assert.DoesNotContain("FastTrending", afterLoss);
                Assert.Equal(all.Length - 1, afterLoss.Length);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
