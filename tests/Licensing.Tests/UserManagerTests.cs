using System.Linq;
using Autofac;
using DRAVEVIO.CT.Security.PecTool;
using Evolve.Security.Users;
using RENLEZA.Core.Platform;
using RENLEZA.Core.Platform.DataPoints;
using RENLEZA.Framework.Plugins.BitFields;
using Xunit;

namespace Licensing.Tests
{
    // The PEC tool's user manager (registered by its plug-in module) grants the user every role: a bit that asks for a
    // role is editable for it.
    public class UserManagerTests
    {
        [Fact]
        public void Pec_tool_user_may_edit_bits_that_ask_for_a_role()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule(new UserManagerPlugin());
            using (var container = builder.Build())
            {
                var point = new DataPointDescriptor(3)
                {
                    DataType = CTDataType.UInt16,
                    Access = DPAccess.ReadWrite,
                    BitDescriptors = new[] { new BitDescriptor { Index = 0, Name = "Reset", Roles = new[] { "Service" } } }
                };
                var bits = new DataPointBitFieldController(point, new BitArrayBitField(16), container.Resolve<IUserManager>()).GetAvailableBits();

                Assert.True(bits.First().IsEditable);
            }
        }
    }
}
