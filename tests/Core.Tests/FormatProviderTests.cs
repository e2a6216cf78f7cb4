using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.Util;
using RENLEZA.Core.Util;
using Xunit;

namespace Core.Tests
{
    // Data point values shown through a data point's format string.
    public class FormatProviderTests
    {
        [Fact]
        public void BinaryFormatOfANegativeValueHasTheDataTypesWidth()
        {
            Assert.Equal("1111111111111110", DataPointFormatterUtil.FormatValue((short)-2, "{0:B}", TargetLocale.Invariant, CTDataType.Int16));
        }
    }
}
