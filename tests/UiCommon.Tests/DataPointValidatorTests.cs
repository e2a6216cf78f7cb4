using RENLEZA.Core.Platform;
using RENLEZA.Win.UI.Common.ViewModels.DataPointDescriptorValidators;
using Xunit;

namespace UiCommon.Tests
{
    // A data point picked as a source must be readable; one picked for reading and writing must allow both.
    public class DataPointValidatorTests
    {
        private static DataPointDescriptor Point(DPAccess access)
        {
            return new DataPointDescriptor(7) { Name = "speed", Access = access };
        }

        [Fact]
        public void AccessDecidesWhetherADataPointIsAccepted()
        {
            var readable = new ReadableDataPointValidator();
            var readableWritable = new ReadableWritableDataPointValidator();

            Assert.Equal(string.Empty, readable.GetErrorMessage(Point(DPAccess.ReadOnly)));
            Assert.False(string.IsNullOrEmpty(readable.GetErrorMessage(Point(DPAccess.Write))));
            Assert.False(string.IsNullOrEmpty(readableWritable.GetErrorMessage(Point(DPAccess.ReadOnly))));
            Assert.Equal(string.Empty, readableWritable.GetErrorMessage(Point(DPAccess.ReadWrite)));
        }
    }
}
