using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.Core.DataAccess.Util;

namespace DataAccess.Tests
{
    /// <summary>
    /// One CT database for the tests: created empty by DatabaseCreator in the temp folder (Firebird on 127.0.0.1
    /// writes it there), a small data model put in with SQL, enumerations and bit fields imported from CSV.
    /// </summary>
    public sealed class CtDatabaseFixture : IDisposable
    {
        public readonly string Folder = Path.GetTempPath();
        public readonly string DatabaseFile = Path.Combine(Path.GetTempPath(), "ct-" + Guid.NewGuid().ToString("N") + ".fdb");
        public int ImportedEnums, ImportedBitFields;

        public CtDatabaseFixture()
        {
            DatabaseCreator.CreateEmpty(DatabaseFile);
            Execute("INSERT INTO APP_SOURCE VALUES (@p0, @p1)", "PEC", "Controller");
            Execute("INSERT INTO APP_TAG VALUES (@p0, @p1, @p2)", 61, "Param", "Parameters");
            Execute("INSERT INTO \"ROLE\" VALUES (@p0, @p1)", 71, "Service");
            Execute("INSERT INTO DP_UNIT VALUES (@p0, @p1)", 51, "V");
            Execute("INSERT INTO DP_UNIT_LOCALIZED VALUES (@p0, @p1, @p2)", 51, "en-US", "Volt");
            Group(101, null, "Drive", "Drive group");
            Group(102, 101, "Drive.Supply", "Supply values");
            Execute("INSERT INTO GROUP_TAG VALUES (@p0, @p1, @p2)", 101, 61, 0);
            DataPoint(201, 102, "Drive.Supply.Voltage", 10, 51, 1001, "Voltage", "DC link voltage");
            DataPoint(202, 102, "Drive.Supply.Mode", 13, null, 1002, "Mode", "Supply mode");
            DataPoint(203, 102, "Drive.Supply.Status", 19, null, 1003, "Status", "Status word");
            Execute("INSERT INTO DP_TAG VALUES (@p0, @p1)", 201, 61);
            Execute("INSERT INTO RELATION_DP_ROLE VALUES (@p0, @p1)", 201, 71);
            Execute("INSERT INTO EVENTS_EVENT (EVENT_ID, QUALIFIED_NAME, EVENT_TYPE, EVENT_SOURCE) VALUES (@p0, @p1, @p2, @p3)", 301, "Supply.Overvoltage", 4, "PEC");
            Execute("INSERT INTO EVENTS_EVENT_LOCALIZED VALUES (@p0, @p1, @p2, @p3)", 301, "en-US", "Overvoltage", "DC link voltage too high");
            Execute("INSERT INTO EVENT_TAG VALUES (@p0, @p1)", 301, 61);

            var enumCsv = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(enumCsv, "SupplyMode\t0\ten-US\tOff\nSupplyMode\t1\ten-US\tOn\n");
            var bitFieldCsv = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(bitFieldCsv, "1003;0;Ready;Ready;Drive ready;en-US;Drive is ready;\n");
            var provider = new CachedSyncDataEntityProvider(DatabaseFile);
            var enumImporter = new EnumerationFromCsvImporter(provider);
            enumImporter.RunImport(enumCsv);
            ImportedEnums = enumImporter.ImportedElementCount;
            ImportedBitFields = new BitFieldFromCsvImporter(provider).RunImport(bitFieldCsv);
            provider.Update();
            File.Delete(enumCsv);
            File.Delete(bitFieldCsv);
            Execute("UPDATE DP_DATAPOINT SET ENUM_ID = (SELECT ENUM_ID FROM \"ENUM\" WHERE NAME = @p0) WHERE HASH = @p1", "SupplyMode", 1002);
        }

        private void Group(int id, int? parent, string name, string description)
        {
            Execute("INSERT INTO DP_GROUP (GROUP_ID, PARENT_GROUP_ID, QUALIFIED_NAME, SOURCE_ID) VALUES (@p0, @p1, @p2, @p3)", id, parent, name, "PEC");
            Execute("INSERT INTO DP_GROUP_LOCALIZED VALUES (@p0, @p1, @p2, @p3)", id, "en-US", name, description);
        }

        private void DataPoint(int id, int group, string name, int type, int? unit, int hash, string text, string description)
        {
            Execute("INSERT INTO DP_DATAPOINT (DATAPOINT_ID, GROUP_ID, QUALIFIED_NAME, MIN_VALUE, MAX_VALUE, ACCESS, DATA_TYPE, DATAPOINT_UNIT, FORMAT_EXPRESSION, DEFAULT_VALUE, IS_BIT_FIELD, HASH)"
                + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11)", id, group, name, 0.0, 1000.0, 1, type, unit, "", 0.0, 0, hash);
            Execute("INSERT INTO DP_DATAPOINT_LOCALIZED VALUES (@p0, @p1, @p2, @p3)", id, "en-US", text, description);
        }

        private void Execute(string sql, params object[] values)
        {
            Run(DatabaseFile, sql, values);
        }

        public static void Run(string databaseFile, string sql, params object[] values)
        {
            using (var connection = new FbConnection(DatabaseConnectionStringUtil.GetConnectionString(databaseFile)))
            using (var command = new FbCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            FbConnection.ClearAllPools();
            File.Delete(DatabaseFile);
        }
    }
}
