using System;
using System.Linq;
using RENLEZA.Device.Identification;
using Xunit;

namespace Core.Tests
{
    // The address a user types for a controller becomes the URI its SOAP client calls.
    public class DeviceAddressTests
    {
        [Fact]
        public void TypedIpBecomesControllerUri()
        {
            var provider = new IpAddressProvider();
            Assert.True(provider.Validator.Validate("127.0.0.1"));
            Assert.Equal(new Uri("http://127.0.0.1:8081"), provider.GetAddress("127.0.0.1", 8081).Single());
        }

        [Fact]
        public void MalformedAddressIsRefused()
        {
            var provider = new IpAddressProvider();
            Assert.False(provider.Validator.Validate("300.1.1"));
            Assert.Throws<ArgumentException>(() => provider.GetAddress("controller", 8081));
        }
    }
}
