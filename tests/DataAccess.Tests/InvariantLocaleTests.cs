using System;
using System.Globalization;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.Core.DataAccess.Util;
using Xunit;

namespace DataAccess.Tests
{
    public class InvariantLocaleTests
    {
        // The program's culture ("en" by default) falls back to the invariant locale, and the enumeration CSV leaves
        // the locale empty for it: the empty database must hold that locale.
        [Fact]
        public void EmptyDatabaseHoldsTheInvariantLocaleTheCultureFallsBackTo()
        {
            var database = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var csv = database + ".csv";
            DatabaseCreator.CreateEmpty(database);
            File.WriteAllText(csv, "Colors\t0\t\tRed\n");
            try
            {
                var provider = new CachedSyncDataEntityProvider(database);
                new EnumerationFromCsvImporter(provider).RunImport(csv);
                provider.Update();
                Assert.Equal("Red", new CachedSyncDataEntityProvider(database).GetEnums().Single().DPEnumeration.Single().EnumName);

                var handler = new DataPointEntityHandler(database);
                var culture = handler.GetCompatibleCulture(new CultureInfo("en"));
                Assert.Equal(CultureInfo.InvariantCulture, culture);
                Assert.Empty(new CTDataHandler(handler, culture).GetRootGroups());
            }
            finally
            {
                FbConnection.ClearAllPools();
                File.Delete(database);
                File.Delete(csv);
            }
        }
    }
}
