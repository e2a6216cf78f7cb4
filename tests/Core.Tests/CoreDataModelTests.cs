using RENLEZA.Core.Platform;
using Xunit;

namespace Core.Tests
{
    // The data model store keeps data point ids and group ids unique across everything registered.
    public class CoreDataModelTests
    {
        [Fact]
        public void RegistrationRefusesDuplicateIds()
        {
            var store = new DataModelStore();
            var first = new DataPointGroup(1, "drive");
            first.AddChildGroup(new DataPointGroup(2, "motor"));
            first.GetGroup(2).DataPointDescriptors.Add(new DataPointDescriptor(10) { Name = "speed" });
            store.RegisterRootGroup(first);

            var sameDataPoint = new DataPointGroup(3, "line");
            sameDataPoint.DataPointDescriptors.Add(new DataPointDescriptor(10) { Name = "other" });
            var sameGroup = new DataPointGroup(2, "motor again");

            Assert.Throws<DataPointRegistrationException>(() => store.RegisterRootGroup(sameDataPoint));
            Assert.Throws<DataPointGroupRegistrationException>(() => store.RegisterRootGroup(sameGroup));
            Assert.Equal("speed", store.GetDataPoint(10).Name);
            Assert.Equal(2, store.GetChildGroups(1)[2].GroupId);
            Assert.Single(store.GetRootGroups());
        }

        [Fact]
        public void TagsIncludeGroupsRegisteredAfterTheFirstRead()
        {
            var store = new DataModelStore();
            var drive = new DataPointGroup(1, "drive");
            var speed = new DataPointDescriptor(10) { Name = "speed" };
            speed.Tags.Add("motor");
            drive.DataPointDescriptors.Add(speed);
            store.RegisterRootGroup(drive);
            Assert.Equal(new[] { "motor" }, store.Tags);

            var line = new DataPointGroup(2, "line");
            var tension = new DataPointDescriptor(20) { Name = "tension" };
            tension.Tags.Add("web");
            line.DataPointDescriptors.Add(tension);
            store.RegisterRootGroup(line);

            Assert.Equal(new[] { "motor", "web" }, store.Tags);
        }
    }
}
