using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using RENLEZA.Core.DataAccess;
using RENLEZA.Core.DataAccess.Synchronization;
using RENLEZA.Core.DataAccess.Synchronization.Comparers;
using RENLEZA.Core.DataAccess.Synchronization.Contex;
using RENLEZA.Core.DataAccess.Synchronization.Entities;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns;
using RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.ColumnValues;
using RENLEZA.Core.DataAccess.Util;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DeviceEvents;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Events;
using RENLEZA.Core.Util.Snapshots;
using Xunit;

namespace DataAccess.Tests
{
    public class DataAccessTests : IClassFixture<CtDatabaseFixture>
    {
        private readonly CtDatabaseFixture _db;

        public DataAccessTests(CtDatabaseFixture db)
        {
            _db = db;
        }

        [Fact]
        public void EmptyDatabaseTakesEnumerationsAndBitFieldsFromCsv()
        {
            Assert.Equal(1, _db.ImportedEnums);
            Assert.Equal(1, _db.ImportedBitFields);
            var provider = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            var supplyMode = provider.GetEnums().Single(e => e.Name == "SupplyMode");
            Assert.Equal(new[] { "Off", "On" }, supplyMode.DPEnumeration.OrderBy(v => v.EnumIndex).Select(v => v.EnumName));
            var status = provider.TryGetDataPoint(1003);
            Assert.True(status.IsBitField);
            Assert.Equal("Ready", status.DpBitFields.Single().DpBitFieldsLocalized.Single().Name);
        }

        [Fact]
        public void DatabaseServesDataModelAndEventsAlsoThroughItsXmlSnapshot()
        {
            var culture = new CultureInfo("en-US");
            var data = new CTDataHandler(new DataPointEntityHandler(_db.DatabaseFile), culture);
            var events = new CTEventDataHandler(new EventEntityHandler(_db.DatabaseFile), culture);
            Assert.Throws<ArgumentOutOfRangeException>(() => new CTDataHandler(new DataPointEntityHandler(_db.DatabaseFile), new CultureInfo("de-DE")));
            var supply = data.GetGroup(102);
            Assert.Equal("Drive.Supply", supply.QualifiedName);
            Assert.Same(data.GetRootGroups()[101], supply.ParentGroup);
            Assert.Equal(3, supply.DataPointDescriptors.Count);
            var voltage = data.GetDataPoint(1001);
            Assert.Equal(new[] { "Voltage", "Volt", "Service", "Param" }, new[] { voltage.Name, voltage.Unit, voltage.Roles.Single(), voltage.Tags.Single() });
            Assert.Equal("DC link voltage", data.GetDataPointDescription(voltage));
            Assert.Equal("On", ((DataPointDescriptor)data.GetDataPoint("Drive.Supply.Mode")).EnumerationValues[1]);
            Assert.Equal("Ready", ((DataPointDescriptor)data.GetDataPoint(1003)).BitDescriptors.Single().Name);
            Assert.Equal("Overvoltage", events.GetAllEvents().Single().Name);
            Assert.Equal("DC link voltage too high", events.GetEventDescription("PEC", "Supply.Overvoltage"));

            var xml = Path.Combine(_db.Folder, Path.GetRandomFileName());
            using (var writer = new XmlSnapshotWriter(new DeviceInformationBase(), new FileStream(xml, FileMode.Create), null))
            {
                writer.WriteDataModel(data.GetRootGroups(), data);
                writer.WriteEventModel(events.GetAllEvents(), new EventDescriptionProvider(events));
            }
            var model = new DataModelSnapshotHanlder(xml, () => new DataPointGroup());
            var eventModel = new EventModelSnapshotHanlder(xml);
            File.Delete(xml);
            Assert.Equal("Volt", model.GetDataPoint("Drive.Supply.Voltage").Unit);
            Assert.Equal("DC link voltage", model.GetDataPointDescription(model.GetDataPoint(1001)));
            Assert.Equal("Overvoltage", eventModel.GetEvent("PEC", "Supply.Overvoltage").Name);
            Assert.Equal("DC link voltage too high", eventModel.GetEventDescription("PEC", "Supply.Overvoltage"));
        }

        [Fact]
        public void DeviceBrowseIsMergedWithTheDatabaseMetadataAndWrittenBack()
        {
            // the device browse as the device snapshot creator writes it: names only, no texts
            var culture = new CultureInfo("en-US");
            var root = new DataPointGroup(1, "Drive", "Drive") { SourceId = "PEC" };
            var supply = new DataPointGroup(2, "Supply", "Drive.Supply") { SourceId = "PEC" };
            root.AddChildGroup(supply);
            supply.AddDataPointDescriptor(new DataPointDescriptor(1001) { QualifiedName = "Drive.Supply.Voltage", Name = "Drive.Supply.Voltage", SourceId = "PEC", DataType = CTDataType.Single, GroupId = 2 });
            var xml = Path.Combine(_db.Folder, Path.GetRandomFileName());
            using (var writer = new XmlSnapshotWriter(new DeviceInformationBase(), new FileStream(xml, FileMode.Create), null))
            {
                writer.WriteDataModel(new IDataPointGroup[] { root }, new EmptySerializableDataPointMetaDataProvider());
                writer.WriteEventModel(new[] { new DeviceEventDescriptor { SourceId = "PEC", QualifiedName = "Supply.Overvoltage", Name = "Supply.Overvoltage" } }, EventDescriptionProvider.Empty);
            }

            var database = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            var snapshot = new SyncSnapshotDataProvider(new XmlSnapshotReader(xml), culture);
            var eventContext = new EventSyncContext(new[] { culture }, false);
            new MatcherComparer<IWriteableEventEntityProvider, IEventEntityProvider>(new IDiffer<IWriteableEventEntityProvider, IEventEntityProvider>[] { new EventModelMatcher(), new EventModelComparer(eventContext) }).RunDiffer(snapshot, database);
            var context = new GroupSyncContext(true, new[] { culture }) { ImportNewData = false, DeleteLocalOnly = false };
            context.DataPointSyncContext.SynchronizeUnits = context.DataPointSyncContext.SynchronizeRoles = context.DataPointSyncContext.SynchronizeTags = true;
            new MatcherComparer<IWriteableDataEntityProvider, IDataEntityProvider>(new IDiffer<IWriteableDataEntityProvider, IDataEntityProvider>[] { new DataModelMatcher(), new ColumnMatcher(context), new DataModelComparer(context) }).RunDiffer(snapshot, database);
            new DataModelSynchronizer(context).SynchronizeProviders(database, snapshot);
            new EventModelSynchronizer(eventContext).SynchronizeProviders(database, snapshot);
            snapshot.Update();

            var model = new DataModelSnapshotHanlder(xml, () => new DataPointGroup());
            var eventModel = new EventModelSnapshotHanlder(xml);
            File.Delete(xml);
            var voltage = model.GetDataPoint(1001);
            Assert.Equal(new[] { "Voltage", "Volt", "Service", "Param" }, new[] { voltage.Name, voltage.Unit, voltage.Roles.Single(), voltage.Tags.Single() });
            Assert.Equal("DC link voltage", model.GetDataPointDescription(voltage));
            Assert.Equal("Supply values", model.GetGroup(2).Description);
            Assert.Equal("Overvoltage", eventModel.GetEvent("PEC", "Supply.Overvoltage").Name);
        }

        [Fact]
        public void OldSchemaIsBackedUpAndTurnedAwayWithTheUpgradeNoticeAndSoIsTheDowngrade()
        {
            Assert.False(new DatabaseUpgrader(_db.DatabaseFile).UpgradeRequired);
            var old = Path.Combine(_db.Folder, Path.GetRandomFileName());
            var downgraded = Path.Combine(_db.Folder, Path.GetRandomFileName());
            DatabaseCreator.CreateEmpty(old);
            // the server's user owns it, so the downgrade's copy over it stays open to the server
            DatabaseCreator.CreateEmpty(downgraded);
            CtDatabaseFixture.Run(old, "UPDATE APP_MAIN SET DB_VERSION = @p0", "2.0");
            try
            {
                Assert.Throws<InvalidOperationException>(() => new DataPointEntityHandler(old));
                var upgrader = new DatabaseUpgrader(old);
                Assert.True(upgrader.UpgradeRequired);
                Assert.Contains("To upgrade to version 2.0.1 or greater please use", Assert.ThrowsAny<Exception>(() => upgrader.UpgradeDatabase(true)).Message);
                Assert.Equal(new FileInfo(old).Length, new FileInfo(old + ".bak").Length);

                var downgrader = new DatabaseDowngrader();
                Assert.Contains("To downgrade to version 2.1 or greater please use", Assert.ThrowsAny<Exception>(() => downgrader.Downgrade(_db.DatabaseFile, downgraded, "1.6.1", rtf => rtf)).Message);
                Assert.Throws<InvalidOperationException>(() => downgrader.Downgrade(_db.DatabaseFile, downgraded, "1.0", rtf => rtf));
            }
            finally
            {
                FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
                foreach (var file in new[] { old, old + ".bak", downgraded }) File.Delete(file);
            }
        }

        [Fact]
        public void RenamedUserColumnIsRenamedOnTheColumnAndInTheValuesOfTheGroups()
        {
            const RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.UserDefinedColumnType groups = RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.UserDefinedColumnType.Group;
            var provider = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            provider.RegisterColumn(groups, new RENLEZA.Core.DataAccess.Synchronization.Model.UserDefinedColumns.StringColumnDescriptor { Name = "Note" });

            provider.ChangeName(groups, "Note", "Remark");

            Assert.Equal("Remark", provider.GetUserDefinedColumns(groups).Single().Name);
            Assert.Contains("<Name>Remark</Name>", provider.TryGetGroup(102).UserDefinedColumns);
        }

        [Fact]
        public void SnapshotWithoutADataModelServesNoDataPointsInsteadOfFailing()
        {
            var xml = Path.Combine(_db.Folder, Path.GetRandomFileName());
            using (var writer = new XmlSnapshotWriter(new DeviceInformationBase(), new FileStream(xml, FileMode.Create), null))
            {
                writer.WriteEventModel(new[] { new DeviceEventDescriptor { SourceId = "PEC", QualifiedName = "Supply.Overvoltage", Name = "Supply.Overvoltage" } }, EventDescriptionProvider.Empty);
            }
            var model = new DataModelSnapshotHanlder(xml, () => new DataPointGroup());
            File.Delete(xml);
            Assert.Empty(model.Tags);
            Assert.Throws<InvalidDataPointException>(() => model.GetDataPoint(1001));
        }

        [Fact]
        public void EnumValueMissingFromTheSourceIsDeletedOnTheTargetAndTheSourceKeepsItsValues()
        {
            var source = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            var target = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            var boost = target.GetEnums().Single(e => e.Name == "SupplyMode").DPEnumeration.AddNew();
            boost.EnumIndex = 2;
            boost.Locale = "en-US";
            boost.EnumName = "Boost";

            new EnumSynchronizer().RunSynchronization(source.GetEnums(), target.GetEnums(), target, new DataPointSyncContext(new[] { new CultureInfo("en-US") }) { SynchronizeEnums = true });

            Assert.Equal(new[] { "Boost" }, target.GetEnums().Single(e => e.Name == "SupplyMode").DPEnumeration.Where(v => v.IsDeleted).Select(v => v.EnumName));
            Assert.DoesNotContain(source.GetEnums().Single(e => e.Name == "SupplyMode").DPEnumeration, v => v.IsDeleted);
        }

        [Fact]
        public void IdenticalEventsAreNotComparedAsChanged()
        {
            var source = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            var target = new CachedSyncDataEntityProvider(_db.DatabaseFile);

            new MatcherComparer<IWriteableEventEntityProvider, IEventEntityProvider>(new IDiffer<IWriteableEventEntityProvider, IEventEntityProvider>[] { new EventModelMatcher(), new EventModelComparer(new EventSyncContext(new[] { new CultureInfo("en-US") }, false)) }).RunDiffer(target, source);

            Assert.NotEqual(SyncStatus.Changed, target.GetEvents().Single().SyncStatus);
        }

        [Fact]
        public void IdenticalDataPointsAreComparedAsSynced()
        {
            var source = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            var target = new CachedSyncDataEntityProvider(_db.DatabaseFile);

            var context = new GroupSyncContext(true, new[] { new CultureInfo("en-US") });
            new MatcherComparer<IWriteableDataEntityProvider, IDataEntityProvider>(new IDiffer<IWriteableDataEntityProvider, IDataEntityProvider>[] { new DataModelMatcher(), new DataModelComparer(context) }).RunDiffer(target, source);

            Assert.All(target.TryGetGroup(102).SyncDataPoints, point => Assert.Equal(SyncStatus.Synced, point.SyncStatus));
        }

        [Fact]
        public void RelatedSignalsSetAsANewListAreStoredWithTheEditsOfThatList()
        {
            var xml = new StringWriter();
            new XmlSerializer(typeof(List<UserDefinedColumnValue>)).Serialize(xml, new List<UserDefinedColumnValue> { new RelatedSignalsColumnValue() });
            string stored = xml.ToString();
            var editor = new ColumnValueEditor(value => stored = value, () => stored);
            var signals = new RelatedItems();

            editor.Columns.Single().SetValue(signals);
            signals.Signals.Add(new RelatedItem("Drive.Supply.Voltage", RelatedItemType.DataPoint));

            Assert.Contains("Drive.Supply.Voltage", stored);
        }

        [Fact]
        public void GroupMovedWithoutOtherChangesIsComparedAsMoved()
        {
            var source = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            var target = new CachedSyncDataEntityProvider(_db.DatabaseFile);
            source.MoveGroup(source.TryGetGroup(102), null);

            var context = new GroupSyncContext(true, new[] { new CultureInfo("en-US") });
            new MatcherComparer<IWriteableDataEntityProvider, IDataEntityProvider>(new IDiffer<IWriteableDataEntityProvider, IDataEntityProvider>[] { new DataModelMatcher(), new DataModelComparer(context) }).RunDiffer(target, source);

            Assert.Equal(SyncStatus.Moved, target.TryGetGroup(102).SyncStatus);
        }
    }
}
