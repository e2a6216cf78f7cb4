using System.IO;
using System.Xml.Serialization;
using RENLEZA.Core.Platform.Devices;
using RENLEZA.Core.Util.Properties;
using Xunit;

namespace Core.Tests
{
    // A device configuration written to XML and read back keeps its identity and typed settings.
    public class CoreDeviceConfigurationTests
    {
        [Fact]
        public void ConfigurationRoundTripsThroughXml()
        {
            var original = new TestConfiguration { DeviceId = "pec1", DeviceName = "PEC 1", DeviceManagerId = "ac800pec", ConnectAtStartup = true };
            original.DeviceSettings["port"].Value = 8082;
            original.DeviceSettings.Add(new CTProperty("mode", "Mode", System.DayOfWeek.Friday) { ReadOnly = true });

            var serializer = new XmlSerializer(typeof(TestConfiguration));
            var xml = new StringWriter();
            serializer.Serialize(xml, original);
            var copy = (TestConfiguration)serializer.Deserialize(new StringReader(xml.ToString()));

            Assert.Equal("pec1", copy.DeviceId);
            Assert.Equal("PEC 1", copy.DeviceName);
            Assert.Equal("ac800pec", copy.DeviceManagerId);
            Assert.True(copy.ConnectAtStartup);
            Assert.Equal(8082, copy.GetPropertyValue("port"));
            Assert.Equal(System.DayOfWeek.Friday, copy.GetPropertyValue("mode"));
            Assert.True(copy.DeviceSettings["mode"].ReadOnly);
        }

        [Fact]
        public void ReadOnlySettingRefusesNewValue()
        {
            var configuration = new TestConfiguration();
            configuration.DeviceSettings["port"].ReadOnly = true;

            Assert.Throws<PropertyException>(() => configuration.SetPropertyValue("port", 1));
            Assert.Throws<PropertyException>(() => configuration.GetPropertyValue("missing"));
        }

        public class TestConfiguration : DeviceConfigurationBase
        {
            public TestConfiguration()
            {
                DeviceName = string.Empty;
                DeviceSettings.Add(new CTProperty("port", "Port", 8081));
            }
        }
    }
}
